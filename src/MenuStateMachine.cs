/*
 * Defines a menu flow as a finite state machine with eleven named triggers and eleven state
 * objects, each created lazily the first time its property is read. Compose turns these into a
 * graph: for every source state it builds StateTransition objects to its targets, stores each one
 * both on the state and in the inherited Transitions list, pairs it with one of the shared
 * triggers through AddTrigger, points the state back at this machine and appends the state to the
 * list it was given. StartState returns MenuIdle, so the flow begins there. The trigger objects
 * are shared, so one trigger such as Main is registered on several states, each time paired with
 * that state's own transition.
 */
using System.Collections.Generic;
using Invert.Attributes;
using uFrame.MVVM;
using Invert.StateMachine;
namespace BlockingFiveNamespace
{
    /// <summary>
    /// Subclass of the Invert.StateMachine base that supplies only the start state, the trigger and
    /// state instances, and the transition graph built in Compose.
    /// </summary>
    public class MenuStateMachine : StateMachine
    {
        /// <summary>
        /// Backing fields for the eleven trigger properties below; each stays null until its getter
        /// runs or a value is assigned through its setter.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _Idle;
        
        private Invert.StateMachine.StateMachineTrigger _Main;
        
        private Invert.StateMachine.StateMachineTrigger _MatchIntro;
        
        private Invert.StateMachine.StateMachineTrigger _MatchIntroP1;
        
        private Invert.StateMachine.StateMachineTrigger _MatchIntroP2;
        
        private Invert.StateMachine.StateMachineTrigger _Review;
        
        private Invert.StateMachine.StateMachineTrigger _MatchOver;
        
        private Invert.StateMachine.StateMachineTrigger _TutorialOver;
        
        private Invert.StateMachine.StateMachineTrigger _Options;
        
        private Invert.StateMachine.StateMachineTrigger _Multiplayer;
        
        private Invert.StateMachine.StateMachineTrigger _Setup;
        
        /// <summary>
        /// Backing fields for the eleven state properties, filled lazily in the same way as the
        /// trigger fields.
        /// </summary>
        private MenuIdle _MenuIdle;
        
        private MenuMain _MenuMain;
        
        private MenuMatchIntroP1 _MenuMatchIntroP1;
        
        private MenuReview _MenuReview;
        
        private MenuMatchOver _MenuMatchOver;
        
        private MenuTutorialOver _MenuTutorialOver;
        
        private MenuMatchIntroP2 _MenuMatchIntroP2;
        
        private MenuOptions _MenuOptions;
        
        private MenuMatchIntro _MenuMatchIntro;
        
        private MenuMultiplayer _MenuMultiplayer;
        
        private MenuSetup _MenuSetup;
        
        /// <summary>
        /// Hands the owning view model and the property name straight to the base constructor; this
        /// class keeps no copy of either.
        /// </summary>
        public MenuStateMachine(uFrame.MVVM.ViewModel vm, string propertyName) : base(vm, propertyName) {
        }
        
        /// <summary>
        /// Parameterless form passes null for the view model and an empty property name to the
        /// base.
        /// </summary>
        public MenuStateMachine() : base(null, string.Empty) {
        }
        
        /// <summary>
        /// Reads MenuIdle through its property, so the idle state is created here if Compose has
        /// not already created it, and the same instance is returned either way.
        /// </summary>
        public override Invert.StateMachine.State StartState
        {
            get
            {
                return this.MenuIdle;
            }
        }
        
        /// <summary>
        /// Registered by Compose on MenuMatchIntroP1, MenuMatchIntroP2 and MenuOptions, each time
        /// leading to MenuIdle. The setter can swap the instance, but Compose passes whatever the
        /// getter returns at that moment, so a trigger assigned after Compose is not the one given
        /// to AddTrigger.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Idle
        {
            get
            {
				// Creates the trigger only when the field is null, so repeated reads return one
				// object; assigning null through the setter makes the next read build a fresh
				// trigger.
				if (_Idle == null)
				{
					_Idle = new Invert.StateMachine.StateMachineTrigger(this, "Idle");
				}
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }
        
        /// <summary>
        /// Registered on MenuIdle, MenuMatchOver, MenuTutorialOver, MenuOptions, MenuMultiplayer
        /// and MenuSetup, all of which lead to MenuMain; it is the most widely shared trigger in
        /// the graph.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Main
        {
            get
            {
				if (_Main == null)
				{
					_Main = new Invert.StateMachine.StateMachineTrigger(this, "Main");
				}
                return _Main;
            }
            set
            {
                _Main = value;
            }
        }
        
        /// <summary>
        /// Registered on MenuMain and MenuSetup, both leading to MenuMatchIntro.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger MatchIntro
        {
            get
            {
				if (_MatchIntro == null)
				{
					_MatchIntro = new Invert.StateMachine.StateMachineTrigger(this, "MatchIntro");
				}
                return _MatchIntro;
            }
            set
            {
                _MatchIntro = value;
            }
        }
        
        /// <summary>
        /// Registered only on MenuMatchIntro, leading to MenuMatchIntroP1.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger MatchIntroP1
        {
            get
            {
				if (_MatchIntroP1 == null)
				{
					_MatchIntroP1 = new Invert.StateMachine.StateMachineTrigger(this, "MatchIntroP1");
				}
                return _MatchIntroP1;
            }
            set
            {
                _MatchIntroP1 = value;
            }
        }
        
        /// <summary>
        /// Registered only on MenuMatchIntro, leading to MenuMatchIntroP2.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger MatchIntroP2
        {
            get
            {
				if (_MatchIntroP2 == null)
				{
					_MatchIntroP2 = new Invert.StateMachine.StateMachineTrigger(this, "MatchIntroP2");
				}
                return _MatchIntroP2;
            }
            set
            {
                _MatchIntroP2 = value;
            }
        }
        
        /// <summary>
        /// Registered on MenuIdle, MenuMatchOver and MenuTutorialOver, each leading to MenuReview.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Review
        {
            get
            {
				if (_Review == null)
				{
					_Review = new Invert.StateMachine.StateMachineTrigger(this, "Review");
				}
                return _Review;
            }
            set
            {
                _Review = value;
            }
        }
        
        /// <summary>
        /// Registered only on MenuReview, leading to MenuMatchOver.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger MatchOver
        {
            get
            {
				if (_MatchOver == null)
				{
					_MatchOver = new Invert.StateMachine.StateMachineTrigger(this, "MatchOver");
				}
                return _MatchOver;
            }
            set
            {
                _MatchOver = value;
            }
        }
        
        /// <summary>
        /// Registered only on MenuReview, leading to MenuTutorialOver.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TutorialOver
        {
            get
            {
				if (_TutorialOver == null)
				{
					_TutorialOver = new Invert.StateMachine.StateMachineTrigger(this, "TutorialOver");
				}
                return _TutorialOver;
            }
            set
            {
                _TutorialOver = value;
            }
        }
        
        /// <summary>
        /// Registered on MenuIdle and MenuMain, both leading to MenuOptions.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Options
        {
            get
            {
				if (_Options == null)
				{
					_Options = new Invert.StateMachine.StateMachineTrigger(this, "Options");
				}
                return _Options;
            }
            set
            {
                _Options = value;
            }
        }
        
        /// <summary>
        /// Registered only on MenuMain, leading to MenuMultiplayer.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Multiplayer
        {
            get
            {
				if (_Multiplayer == null)
				{
					_Multiplayer = new Invert.StateMachine.StateMachineTrigger(this, "Multiplayer");
				}
                return _Multiplayer;
            }
            set
            {
                _Multiplayer = value;
            }
        }
        
        /// <summary>
        /// Registered only on MenuMain, leading to MenuSetup.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Setup
        {
            get
            {
				if (_Setup == null)
				{
					_Setup = new Invert.StateMachine.StateMachineTrigger(this, "Setup");
				}
                return _Setup;
            }
            set
            {
                _Setup = value;
            }
        }
        
        /// <summary>
        /// Start state. Its exits are Review, Main and Options, and MenuMatchIntroP1,
        /// MenuMatchIntroP2 and MenuOptions lead back into it. Like the other state setters,
        /// replacing it after Compose leaves the transitions pointing at the old object.
        /// </summary>
        public virtual MenuIdle MenuIdle
        {
            get
            {
				if (_MenuIdle == null)
				{
					_MenuIdle = new MenuIdle();
				}
                return _MenuIdle;
            }
            set
            {
                _MenuIdle = value;
            }
        }
        
        /// <summary>
        /// Hub state with four exits (Options, MatchIntro, Multiplayer, Setup), entered from six
        /// states through the Main trigger.
        /// </summary>
        public virtual MenuMain MenuMain
        {
            get
            {
				if (_MenuMain == null)
				{
					_MenuMain = new MenuMain();
				}
                return _MenuMain;
            }
            set
            {
                _MenuMain = value;
            }
        }
        
        /// <summary>
        /// Has a single exit, Idle, back to the start state.
        /// </summary>
        public virtual MenuMatchIntroP1 MenuMatchIntroP1
        {
            get
            {
				if (_MenuMatchIntroP1 == null)
				{
					_MenuMatchIntroP1 = new MenuMatchIntroP1();
				}
                return _MenuMatchIntroP1;
            }
            set
            {
                _MenuMatchIntroP1 = value;
            }
        }
        
        /// <summary>
        /// Exits only to MenuMatchOver or MenuTutorialOver; it has no direct path to MenuMain.
        /// </summary>
        public virtual MenuReview MenuReview
        {
            get
            {
				if (_MenuReview == null)
				{
					_MenuReview = new MenuReview();
				}
                return _MenuReview;
            }
            set
            {
                _MenuReview = value;
            }
        }
        
        /// <summary>
        /// Returns either to MenuReview or to MenuMain.
        /// </summary>
        public virtual MenuMatchOver MenuMatchOver
        {
            get
            {
				if (_MenuMatchOver == null)
				{
					_MenuMatchOver = new MenuMatchOver();
				}
                return _MenuMatchOver;
            }
            set
            {
                _MenuMatchOver = value;
            }
        }
        
        /// <summary>
        /// Same two exits as MenuMatchOver: back to MenuReview or on to MenuMain.
        /// </summary>
        public virtual MenuTutorialOver MenuTutorialOver
        {
            get
            {
				if (_MenuTutorialOver == null)
				{
					_MenuTutorialOver = new MenuTutorialOver();
				}
                return _MenuTutorialOver;
            }
            set
            {
                _MenuTutorialOver = value;
            }
        }
        
        /// <summary>
        /// Mirrors MenuMatchIntroP1, with Idle as its only exit.
        /// </summary>
        public virtual MenuMatchIntroP2 MenuMatchIntroP2
        {
            get
            {
				if (_MenuMatchIntroP2 == null)
				{
					_MenuMatchIntroP2 = new MenuMatchIntroP2();
				}
                return _MenuMatchIntroP2;
            }
            set
            {
                _MenuMatchIntroP2 = value;
            }
        }
        
        /// <summary>
        /// Entered from MenuIdle and MenuMain, and leaves to either of them through Main or Idle.
        /// </summary>
        public virtual MenuOptions MenuOptions
        {
            get
            {
				if (_MenuOptions == null)
				{
					_MenuOptions = new MenuOptions();
				}
                return _MenuOptions;
            }
            set
            {
                _MenuOptions = value;
            }
        }
        
        /// <summary>
        /// Branch point entered from MenuMain or MenuSetup, splitting into MenuMatchIntroP1 or
        /// MenuMatchIntroP2.
        /// </summary>
        public virtual MenuMatchIntro MenuMatchIntro
        {
            get
            {
				if (_MenuMatchIntro == null)
				{
					_MenuMatchIntro = new MenuMatchIntro();
				}
                return _MenuMatchIntro;
            }
            set
            {
                _MenuMatchIntro = value;
            }
        }
        
        /// <summary>
        /// Entered only from MenuMain and leaves only back to it.
        /// </summary>
        public virtual MenuMultiplayer MenuMultiplayer
        {
            get
            {
				if (_MenuMultiplayer == null)
				{
					_MenuMultiplayer = new MenuMultiplayer();
				}
                return _MenuMultiplayer;
            }
            set
            {
                _MenuMultiplayer = value;
            }
        }
        
        /// <summary>
        /// Entered from MenuMain and leaves either to MenuMatchIntro or back to MenuMain.
        /// </summary>
        public virtual MenuSetup MenuSetup
        {
            get
            {
				if (_MenuSetup == null)
				{
					_MenuSetup = new MenuSetup();
				}
                return _MenuSetup;
            }
            set
            {
                _MenuSetup = value;
            }
        }
        
        /// <summary>
        /// Runs the base composition first and then wires every state in a fixed order, appending
        /// each one to states once its transitions and triggers are set. Every state is reached
        /// through its lazy property, so all eleven instances exist by the end. Example path
        /// through the wiring: MenuIdle via Main to MenuMain, via MatchIntro to MenuMatchIntro, via
        /// MatchIntroP1 to MenuMatchIntroP1, and via Idle back to MenuIdle.
        /// </summary>
        public override void Compose(List<State> states)
        {
            base.Compose(states);
            // Each StateTransition takes a name that matches its trigger, a source and a target.
            // Reading this.MenuReview here creates the review state early, before its own block
            // further down.
            this.MenuIdle.Review = new StateTransition("Review", this.MenuIdle, this.MenuReview);
            Transitions.Add(this.MenuIdle.Review);
            this.MenuIdle.Main = new StateTransition("Main", this.MenuIdle, this.MenuMain);
            Transitions.Add(this.MenuIdle.Main);
            this.MenuIdle.Options = new StateTransition("Options", this.MenuIdle, this.MenuOptions);
            Transitions.Add(this.MenuIdle.Options);
            // Pairs each shared trigger with this state's own transition; the same Review trigger
            // is paired again on MenuMatchOver and MenuTutorialOver with their own transitions.
            this.MenuIdle.AddTrigger(Review, this.MenuIdle.Review);
            this.MenuIdle.AddTrigger(Main, this.MenuIdle.Main);
            this.MenuIdle.AddTrigger(Options, this.MenuIdle.Options);
            // Links the state back to this machine before it is added to the list, so every state
            // in states already has that link.
            this.MenuIdle.StateMachine = this;
            states.Add(this.MenuIdle);
            this.MenuMain.Options = new StateTransition("Options", this.MenuMain, this.MenuOptions);
            Transitions.Add(this.MenuMain.Options);
            this.MenuMain.MatchIntro = new StateTransition("MatchIntro", this.MenuMain, this.MenuMatchIntro);
            Transitions.Add(this.MenuMain.MatchIntro);
            this.MenuMain.Multiplayer = new StateTransition("Multiplayer", this.MenuMain, this.MenuMultiplayer);
            Transitions.Add(this.MenuMain.Multiplayer);
            this.MenuMain.Setup = new StateTransition("Setup", this.MenuMain, this.MenuSetup);
            Transitions.Add(this.MenuMain.Setup);
            this.MenuMain.AddTrigger(Options, this.MenuMain.Options);
            this.MenuMain.AddTrigger(MatchIntro, this.MenuMain.MatchIntro);
            this.MenuMain.AddTrigger(Multiplayer, this.MenuMain.Multiplayer);
            this.MenuMain.AddTrigger(Setup, this.MenuMain.Setup);
            this.MenuMain.StateMachine = this;
            states.Add(this.MenuMain);
            // The two match-intro branches each get only an Idle transition, so both end the intro
            // sequence at the start state.
            this.MenuMatchIntroP1.Idle = new StateTransition("Idle", this.MenuMatchIntroP1, this.MenuIdle);
            Transitions.Add(this.MenuMatchIntroP1.Idle);
            this.MenuMatchIntroP1.AddTrigger(Idle, this.MenuMatchIntroP1.Idle);
            this.MenuMatchIntroP1.StateMachine = this;
            states.Add(this.MenuMatchIntroP1);
            // Review and the two result states form a loop: Review leads to MatchOver or
            // TutorialOver, and both of those can lead back to Review.
            this.MenuReview.MatchOver = new StateTransition("MatchOver", this.MenuReview, this.MenuMatchOver);
            Transitions.Add(this.MenuReview.MatchOver);
            this.MenuReview.TutorialOver = new StateTransition("TutorialOver", this.MenuReview, this.MenuTutorialOver);
            Transitions.Add(this.MenuReview.TutorialOver);
            this.MenuReview.AddTrigger(MatchOver, this.MenuReview.MatchOver);
            this.MenuReview.AddTrigger(TutorialOver, this.MenuReview.TutorialOver);
            this.MenuReview.StateMachine = this;
            states.Add(this.MenuReview);
            this.MenuMatchOver.Review = new StateTransition("Review", this.MenuMatchOver, this.MenuReview);
            Transitions.Add(this.MenuMatchOver.Review);
            this.MenuMatchOver.Main = new StateTransition("Main", this.MenuMatchOver, this.MenuMain);
            Transitions.Add(this.MenuMatchOver.Main);
            this.MenuMatchOver.AddTrigger(Review, this.MenuMatchOver.Review);
            this.MenuMatchOver.AddTrigger(Main, this.MenuMatchOver.Main);
            this.MenuMatchOver.StateMachine = this;
            states.Add(this.MenuMatchOver);
            this.MenuTutorialOver.Review = new StateTransition("Review", this.MenuTutorialOver, this.MenuReview);
            Transitions.Add(this.MenuTutorialOver.Review);
            this.MenuTutorialOver.Main = new StateTransition("Main", this.MenuTutorialOver, this.MenuMain);
            Transitions.Add(this.MenuTutorialOver.Main);
            this.MenuTutorialOver.AddTrigger(Review, this.MenuTutorialOver.Review);
            this.MenuTutorialOver.AddTrigger(Main, this.MenuTutorialOver.Main);
            this.MenuTutorialOver.StateMachine = this;
            states.Add(this.MenuTutorialOver);
            this.MenuMatchIntroP2.Idle = new StateTransition("Idle", this.MenuMatchIntroP2, this.MenuIdle);
            Transitions.Add(this.MenuMatchIntroP2.Idle);
            this.MenuMatchIntroP2.AddTrigger(Idle, this.MenuMatchIntroP2.Idle);
            this.MenuMatchIntroP2.StateMachine = this;
            states.Add(this.MenuMatchIntroP2);
            // Options is the only state apart from the intro branches that can return to MenuIdle.
            this.MenuOptions.Main = new StateTransition("Main", this.MenuOptions, this.MenuMain);
            Transitions.Add(this.MenuOptions.Main);
            this.MenuOptions.Idle = new StateTransition("Idle", this.MenuOptions, this.MenuIdle);
            Transitions.Add(this.MenuOptions.Idle);
            this.MenuOptions.AddTrigger(Main, this.MenuOptions.Main);
            this.MenuOptions.AddTrigger(Idle, this.MenuOptions.Idle);
            this.MenuOptions.StateMachine = this;
            states.Add(this.MenuOptions);
            // Both outgoing transitions come from this one state, so MatchIntroP1 and MatchIntroP2
            // are reachable only after MatchIntro has been fired from MenuMain or MenuSetup.
            this.MenuMatchIntro.MatchIntroP1 = new StateTransition("MatchIntroP1", this.MenuMatchIntro, this.MenuMatchIntroP1);
            Transitions.Add(this.MenuMatchIntro.MatchIntroP1);
            this.MenuMatchIntro.MatchIntroP2 = new StateTransition("MatchIntroP2", this.MenuMatchIntro, this.MenuMatchIntroP2);
            Transitions.Add(this.MenuMatchIntro.MatchIntroP2);
            this.MenuMatchIntro.AddTrigger(MatchIntroP1, this.MenuMatchIntro.MatchIntroP1);
            this.MenuMatchIntro.AddTrigger(MatchIntroP2, this.MenuMatchIntro.MatchIntroP2);
            this.MenuMatchIntro.StateMachine = this;
            states.Add(this.MenuMatchIntro);
            // A single transition back to Main, so the multiplayer state can only return to the
            // hub.
            this.MenuMultiplayer.Main = new StateTransition("Main", this.MenuMultiplayer, this.MenuMain);
            Transitions.Add(this.MenuMultiplayer.Main);
            this.MenuMultiplayer.AddTrigger(Main, this.MenuMultiplayer.Main);
            this.MenuMultiplayer.StateMachine = this;
            states.Add(this.MenuMultiplayer);
            // Setup can go forward to the match intro or back to Main, giving a second route into
            // MenuMatchIntro besides the one from MenuMain.
            this.MenuSetup.MatchIntro = new StateTransition("MatchIntro", this.MenuSetup, this.MenuMatchIntro);
            Transitions.Add(this.MenuSetup.MatchIntro);
            this.MenuSetup.Main = new StateTransition("Main", this.MenuSetup, this.MenuMain);
            Transitions.Add(this.MenuSetup.Main);
            this.MenuSetup.AddTrigger(MatchIntro, this.MenuSetup.MatchIntro);
            this.MenuSetup.AddTrigger(Main, this.MenuSetup.Main);
            this.MenuSetup.StateMachine = this;
            // The final append; after this line the list holds all eleven states in the order they
            // were wired, after whatever the base composition added.
            states.Add(this.MenuSetup);
        }
    }
}
