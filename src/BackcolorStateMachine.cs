/*
 * Models a background-color mode as a state machine with nine states and eight named triggers,
 * starting in BcIdle. Each trigger and state object is created lazily by its property on first
 * read and then reused. Compose builds every transition, stores it on the source state, adds it to
 * this machine's Transitions list and pairs it with a trigger on that state. Because Compose reads
 * the properties at that moment, replacing a state or trigger through a setter afterwards does not
 * rewire transitions already built.
 */
namespace BlockingFiveNamespace
{
    using Invert.Common;
    using Invert.StateMachine;
    using System.Collections.Generic;
    using UniRx;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using UnityEngine.UI;
    using UnityEngine;
    
    
    /// <summary>
    /// The same trigger object is registered with several states, each paired with that state's own
    /// transition, so the state it leads to depends on the current state.
    /// </summary>
    public class BackcolorStateMachine : StateMachine
    {
        
        /// <summary>
        /// Backing fields for the eight triggers, which stay null until the matching property is
        /// first read or set.
        /// </summary>
        private StateMachineTrigger _Intro;
        
        private StateMachineTrigger _Menu;
        
        private StateMachineTrigger _Match;
        
        private StateMachineTrigger _Shortcircuit;
        
        private StateMachineTrigger _BlockingAlert;
        
        private StateMachineTrigger _TimeWarning;
        
        private StateMachineTrigger _Review;
        
        private StateMachineTrigger _Winline;
        
        /// <summary>
        /// Backing fields for the nine states, filled lazily by their properties so Compose and
        /// StartState see the same instances.
        /// </summary>
        private BcIdle _BcIdle;
        
        private BcMenu _BcMenu;
        
        private BcMatch _BcMatch;
        
        private BcShortcircuit _BcShortcircuit;
        
        private BcBlockingAlert _BcBlockingAlert;
        
        private BcTimeWarning _BcTimeWarning;
        
        private BcReview _BcReview;
        
        private BcIntro _BcIntro;
        
        private BcWinline _BcWinline;
        
        /// <summary>
        /// Binds the machine to a view model and the name of the property it drives; both are
        /// passed to the base class unchanged.
        /// </summary>
        public BackcolorStateMachine(uFrame.MVVM.ViewModel vm, string propertyName) : 
                base(vm, propertyName)
        {
        }
        
        /// <summary>
        /// Builds a machine with no view model attached, for use where none is available.
        /// </summary>
        public BackcolorStateMachine() : 
                base(null, string.Empty)
        {
        }
        
        /// <summary>
        /// Reads the lazy BcIdle property, so the start state is the same instance Compose
        /// registers unless BcIdle is replaced in between. No transition targets BcIdle, so the
        /// machine only sits in it before the first trigger.
        /// </summary>
        public override State StartState
        {
            get
            {
                return this.BcIdle;
            }
        }
        
        /// <summary>
        /// Intro is wired only on BcIdle, so it is the one trigger that leaves the start state.
        /// </summary>
        public virtual StateMachineTrigger Intro
        {
            get
            {
                if ((this._Intro == null))
                {
                    this._Intro = new StateMachineTrigger(this, "Intro");
                }
                return this._Intro;
            }
            set
            {
                this._Intro = value;
            }
        }
        
        /// <summary>
        /// Menu leads to BcMenu from BcTimeWarning, BcReview and BcIntro; BcMatch has no Menu
        /// transition of its own.
        /// </summary>
        public virtual StateMachineTrigger Menu
        {
            get
            {
                if ((this._Menu == null))
                {
                    this._Menu = new StateMachineTrigger(this, "Menu");
                }
                return this._Menu;
            }
            set
            {
                this._Menu = value;
            }
        }
        
        /// <summary>
        /// Match is the most widely shared trigger: BcMenu, BcShortcircuit, BcBlockingAlert,
        /// BcTimeWarning and BcWinline each map it to their own transition into BcMatch.
        /// </summary>
        public virtual StateMachineTrigger Match
        {
            get
            {
                if ((this._Match == null))
                {
                    this._Match = new StateMachineTrigger(this, "Match");
                }
                return this._Match;
            }
            set
            {
                this._Match = value;
            }
        }
        
        /// <summary>
        /// Shortcircuit reaches BcShortcircuit from BcMatch, BcBlockingAlert and BcTimeWarning.
        /// </summary>
        public virtual StateMachineTrigger Shortcircuit
        {
            get
            {
                if ((this._Shortcircuit == null))
                {
                    this._Shortcircuit = new StateMachineTrigger(this, "Shortcircuit");
                }
                return this._Shortcircuit;
            }
            set
            {
                this._Shortcircuit = value;
            }
        }
        
        public virtual StateMachineTrigger BlockingAlert
        {
            get
            {
                if ((this._BlockingAlert == null))
                {
                    this._BlockingAlert = new StateMachineTrigger(this, "BlockingAlert");
                }
                return this._BlockingAlert;
            }
            set
            {
                this._BlockingAlert = value;
            }
        }
        
        /// <summary>
        /// TimeWarning is wired only on BcMatch.
        /// </summary>
        public virtual StateMachineTrigger TimeWarning
        {
            get
            {
                if ((this._TimeWarning == null))
                {
                    this._TimeWarning = new StateMachineTrigger(this, "TimeWarning");
                }
                return this._TimeWarning;
            }
            set
            {
                this._TimeWarning = value;
            }
        }
        
        /// <summary>
        /// Review reaches BcReview from BcMenu, BcMatch and BcWinline.
        /// </summary>
        public virtual StateMachineTrigger Review
        {
            get
            {
                if ((this._Review == null))
                {
                    this._Review = new StateMachineTrigger(this, "Review");
                }
                return this._Review;
            }
            set
            {
                this._Review = value;
            }
        }
        
        public virtual StateMachineTrigger Winline
        {
            get
            {
                if ((this._Winline == null))
                {
                    this._Winline = new StateMachineTrigger(this, "Winline");
                }
                return this._Winline;
            }
            set
            {
                this._Winline = value;
            }
        }
        
        /// <summary>
        /// Start state; lazily created on first read, whether that read comes from StartState or
        /// Compose.
        /// </summary>
        public virtual BcIdle BcIdle
        {
            get
            {
                if ((this._BcIdle == null))
                {
                    this._BcIdle = new BcIdle();
                }
                return this._BcIdle;
            }
            set
            {
                this._BcIdle = value;
            }
        }
        
        public virtual BcMenu BcMenu
        {
            get
            {
                if ((this._BcMenu == null))
                {
                    this._BcMenu = new BcMenu();
                }
                return this._BcMenu;
            }
            set
            {
                this._BcMenu = value;
            }
        }
        
        public virtual BcMatch BcMatch
        {
            get
            {
                if ((this._BcMatch == null))
                {
                    this._BcMatch = new BcMatch();
                }
                return this._BcMatch;
            }
            set
            {
                this._BcMatch = value;
            }
        }
        
        public virtual BcShortcircuit BcShortcircuit
        {
            get
            {
                if ((this._BcShortcircuit == null))
                {
                    this._BcShortcircuit = new BcShortcircuit();
                }
                return this._BcShortcircuit;
            }
            set
            {
                this._BcShortcircuit = value;
            }
        }
        
        public virtual BcBlockingAlert BcBlockingAlert
        {
            get
            {
                if ((this._BcBlockingAlert == null))
                {
                    this._BcBlockingAlert = new BcBlockingAlert();
                }
                return this._BcBlockingAlert;
            }
            set
            {
                this._BcBlockingAlert = value;
            }
        }
        
        public virtual BcTimeWarning BcTimeWarning
        {
            get
            {
                if ((this._BcTimeWarning == null))
                {
                    this._BcTimeWarning = new BcTimeWarning();
                }
                return this._BcTimeWarning;
            }
            set
            {
                this._BcTimeWarning = value;
            }
        }
        
        public virtual BcReview BcReview
        {
            get
            {
                if ((this._BcReview == null))
                {
                    this._BcReview = new BcReview();
                }
                return this._BcReview;
            }
            set
            {
                this._BcReview = value;
            }
        }
        
        public virtual BcIntro BcIntro
        {
            get
            {
                if ((this._BcIntro == null))
                {
                    this._BcIntro = new BcIntro();
                }
                return this._BcIntro;
            }
            set
            {
                this._BcIntro = value;
            }
        }
        
        public virtual BcWinline BcWinline
        {
            get
            {
                if ((this._BcWinline == null))
                {
                    this._BcWinline = new BcWinline();
                }
                return this._BcWinline;
            }
            set
            {
                this._BcWinline = value;
            }
        }
        
        /// <summary>
        /// Order within each state block matters: the transition must exist before AddTrigger
        /// receives it. The same transition instance is kept on the state, in Transitions and in
        /// the trigger pairing. Example trace: from BcIdle, Intro goes to BcIntro, Menu to BcMenu,
        /// Match to BcMatch, TimeWarning to BcTimeWarning, then Menu back to BcMenu.
        /// </summary>
        public override void Compose(List<State> states)
        {
            // Runs the base composition before this class adds its own states to the same list.
            base.Compose(states);
            // Transition from BcIdle to BcIntro; the first argument is its name, and the same name
            // is used for the trigger built in the Intro property.
            this.BcIdle.Intro = new StateTransition("Intro", this.BcIdle, this.BcIntro);
            this.Transitions.Add(this.BcIdle.Intro);
            this.BcIdle.AddTrigger(this.Intro, this.BcIdle.Intro);
            // Points the state back at this machine before it joins the list.
            this.BcIdle.StateMachine = this;
            states.Add(this.BcIdle);
            // BcMenu branches two ways: Match starts play in BcMatch, Review goes to BcReview.
            this.BcMenu.Match = new StateTransition("Match", this.BcMenu, this.BcMatch);
            this.Transitions.Add(this.BcMenu.Match);
            this.BcMenu.Review = new StateTransition("Review", this.BcMenu, this.BcReview);
            this.Transitions.Add(this.BcMenu.Review);
            this.BcMenu.AddTrigger(this.Match, this.BcMenu.Match);
            this.BcMenu.AddTrigger(this.Review, this.BcMenu.Review);
            this.BcMenu.StateMachine = this;
            states.Add(this.BcMenu);
            // BcMatch has five outgoing transitions, the most of any state, and none of them leads
            // to BcMenu directly.
            this.BcMatch.Shortcircuit = new StateTransition("Shortcircuit", this.BcMatch, this.BcShortcircuit);
            this.Transitions.Add(this.BcMatch.Shortcircuit);
            this.BcMatch.TimeWarning = new StateTransition("TimeWarning", this.BcMatch, this.BcTimeWarning);
            this.Transitions.Add(this.BcMatch.TimeWarning);
            this.BcMatch.BlockingAlert = new StateTransition("BlockingAlert", this.BcMatch, this.BcBlockingAlert);
            this.Transitions.Add(this.BcMatch.BlockingAlert);
            this.BcMatch.Review = new StateTransition("Review", this.BcMatch, this.BcReview);
            this.Transitions.Add(this.BcMatch.Review);
            this.BcMatch.Winline = new StateTransition("Winline", this.BcMatch, this.BcWinline);
            this.Transitions.Add(this.BcMatch.Winline);
            // Each AddTrigger pairs a shared trigger with the BcMatch-specific transition built
            // above, so, for example, firing Review here uses BcMatch.Review rather than
            // BcMenu.Review.
            this.BcMatch.AddTrigger(this.Shortcircuit, this.BcMatch.Shortcircuit);
            this.BcMatch.AddTrigger(this.TimeWarning, this.BcMatch.TimeWarning);
            this.BcMatch.AddTrigger(this.BlockingAlert, this.BcMatch.BlockingAlert);
            this.BcMatch.AddTrigger(this.Review, this.BcMatch.Review);
            this.BcMatch.AddTrigger(this.Winline, this.BcMatch.Winline);
            this.BcMatch.StateMachine = this;
            states.Add(this.BcMatch);
            // BcShortcircuit has a single exit, back to BcMatch on Match.
            this.BcShortcircuit.Match = new StateTransition("Match", this.BcShortcircuit, this.BcMatch);
            this.Transitions.Add(this.BcShortcircuit.Match);
            this.BcShortcircuit.AddTrigger(this.Match, this.BcShortcircuit.Match);
            this.BcShortcircuit.StateMachine = this;
            states.Add(this.BcShortcircuit);
            // BcBlockingAlert can return to BcMatch or escalate to BcShortcircuit.
            this.BcBlockingAlert.Match = new StateTransition("Match", this.BcBlockingAlert, this.BcMatch);
            this.Transitions.Add(this.BcBlockingAlert.Match);
            this.BcBlockingAlert.Shortcircuit = new StateTransition("Shortcircuit", this.BcBlockingAlert, this.BcShortcircuit);
            this.Transitions.Add(this.BcBlockingAlert.Shortcircuit);
            this.BcBlockingAlert.AddTrigger(this.Match, this.BcBlockingAlert.Match);
            this.BcBlockingAlert.AddTrigger(this.Shortcircuit, this.BcBlockingAlert.Shortcircuit);
            this.BcBlockingAlert.StateMachine = this;
            states.Add(this.BcBlockingAlert);
            // BcTimeWarning has four exits: back to BcMatch, on to BcShortcircuit or
            // BcBlockingAlert, or out to BcMenu.
            this.BcTimeWarning.Match = new StateTransition("Match", this.BcTimeWarning, this.BcMatch);
            this.Transitions.Add(this.BcTimeWarning.Match);
            this.BcTimeWarning.Shortcircuit = new StateTransition("Shortcircuit", this.BcTimeWarning, this.BcShortcircuit);
            this.Transitions.Add(this.BcTimeWarning.Shortcircuit);
            this.BcTimeWarning.BlockingAlert = new StateTransition("BlockingAlert", this.BcTimeWarning, this.BcBlockingAlert);
            this.Transitions.Add(this.BcTimeWarning.BlockingAlert);
            // This is one of the two routes from play back to BcMenu; the other goes through
            // BcReview.
            this.BcTimeWarning.Menu = new StateTransition("Menu", this.BcTimeWarning, this.BcMenu);
            this.Transitions.Add(this.BcTimeWarning.Menu);
            this.BcTimeWarning.AddTrigger(this.Match, this.BcTimeWarning.Match);
            this.BcTimeWarning.AddTrigger(this.Shortcircuit, this.BcTimeWarning.Shortcircuit);
            this.BcTimeWarning.AddTrigger(this.BlockingAlert, this.BcTimeWarning.BlockingAlert);
            this.BcTimeWarning.AddTrigger(this.Menu, this.BcTimeWarning.Menu);
            this.BcTimeWarning.StateMachine = this;
            states.Add(this.BcTimeWarning);
            // BcReview only leads to BcMenu, reached through the Menu trigger.
            this.BcReview.Menu = new StateTransition("Menu", this.BcReview, this.BcMenu);
            this.Transitions.Add(this.BcReview.Menu);
            this.BcReview.AddTrigger(this.Menu, this.BcReview.Menu);
            this.BcReview.StateMachine = this;
            states.Add(this.BcReview);
            // BcIntro also only leads to BcMenu, completing the path BcIdle, BcIntro, BcMenu.
            this.BcIntro.Menu = new StateTransition("Menu", this.BcIntro, this.BcMenu);
            this.Transitions.Add(this.BcIntro.Menu);
            this.BcIntro.AddTrigger(this.Menu, this.BcIntro.Menu);
            this.BcIntro.StateMachine = this;
            states.Add(this.BcIntro);
            // BcWinline leads either back to BcMatch or on to BcReview.
            this.BcWinline.Match = new StateTransition("Match", this.BcWinline, this.BcMatch);
            this.Transitions.Add(this.BcWinline.Match);
            this.BcWinline.Review = new StateTransition("Review", this.BcWinline, this.BcReview);
            this.Transitions.Add(this.BcWinline.Review);
            this.BcWinline.AddTrigger(this.Match, this.BcWinline.Match);
            this.BcWinline.AddTrigger(this.Review, this.BcWinline.Review);
            this.BcWinline.StateMachine = this;
            // Adds the last state. Nine states go into the list in the order they were composed
            // here, which differs from the order of the field declarations.
            states.Add(this.BcWinline);
        }
    }
}
