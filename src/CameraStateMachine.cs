/*
 * Wires a camera state machine with seven states and six named triggers, bound to a uFrame view
 * model property. Each trigger and each state is created lazily by its property getter, and
 * StartState hands back the idle state. Compose takes the list of states to fill and first lets
 * the base class compose. Then, for each state, it builds the outgoing StateTransition objects,
 * adds them to Transitions, registers them against the shared trigger objects, points the state
 * back at this machine and appends the state to the list. Compose reads the state and trigger
 * properties, so a replacement assigned through a setter must be in place before Compose runs to
 * take part in the wiring.
 */
namespace BlockingFiveNamespace
{
    
    
    /// <summary>
    /// The resulting graph runs idle to menu, and menu to match intro or review. Match intro leads
    /// to match, and match leads out to short circuit, win line, review or menu. Short circuit and
    /// win line can return to match, review returns to menu, and no transition leads back to idle.
    /// </summary>
    public class CameraStateMachine : Invert.StateMachine.StateMachine
    {
        
        /// <summary>
        /// Trigger backing fields stay null until the matching getter first runs or a setter
        /// assigns them.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _Menu;
        
        private Invert.StateMachine.StateMachineTrigger _Match;
        
        private Invert.StateMachine.StateMachineTrigger _Shortcircuit;
        
        private Invert.StateMachine.StateMachineTrigger _Winline;
        
        private Invert.StateMachine.StateMachineTrigger _Review;
        
        private Invert.StateMachine.StateMachineTrigger _Matchintro;
        
        /// <summary>
        /// State backing fields follow the same lazy pattern, and each holds the one instance that
        /// every transition into or out of that state refers to.
        /// </summary>
        private CamIdle _CamIdle;
        
        private CamMenu _CamMenu;
        
        private CamMatch _CamMatch;
        
        private CamShortcircuit _CamShortcircuit;
        
        private CamWinline _CamWinline;
        
        private CamReview _CamReview;
        
        private CamMatchintro _CamMatchintro;
        
        /// <summary>
        /// Binds the machine to the given view model and property name through the base
        /// constructor.
        /// </summary>
        public CameraStateMachine(uFrame.MVVM.ViewModel vm, string propertyName) : 
                base(vm, propertyName)
        {
        }
        
        /// <summary>
        /// Passes a null view model to the base constructor.
        /// </summary>
        public CameraStateMachine() : 
                base(null, string.Empty)
        {
        }
        
        /// <summary>
        /// Reading this creates the idle state if it does not exist yet, so it returns the same
        /// instance that Compose later wires.
        /// </summary>
        public override Invert.StateMachine.State StartState
        {
            get
            {
                return this.CamIdle;
            }
        }
        
        public virtual Invert.StateMachine.StateMachineTrigger Menu
        {
            get
            {
                // Created on first read with this machine as owner; later reads return the same
                // object, which Compose registers on CamIdle, CamMatch and CamReview.
                if ((_Menu == null))
                {
                    _Menu = new Invert.StateMachine.StateMachineTrigger(this, "Menu");
                }
                return _Menu;
            }
            set
            {
                // A trigger set here after Compose has run is not registered on any state, because
                // registration happens only inside Compose.
                _Menu = value;
            }
        }
        
        public virtual Invert.StateMachine.StateMachineTrigger Match
        {
            get
            {
                // The same Match object is registered on CamShortcircuit, CamWinline and
                // CamMatchintro, and in each case it is paired with a transition targeting
                // CamMatch.
                if ((_Match == null))
                {
                    _Match = new Invert.StateMachine.StateMachineTrigger(this, "Match");
                }
                return _Match;
            }
            set
            {
                _Match = value;
            }
        }
        
        public virtual Invert.StateMachine.StateMachineTrigger Shortcircuit
        {
            get
            {
                // Compose registers Shortcircuit only on CamMatch.
                if ((_Shortcircuit == null))
                {
                    _Shortcircuit = new Invert.StateMachine.StateMachineTrigger(this, "Shortcircuit");
                }
                return _Shortcircuit;
            }
            set
            {
                _Shortcircuit = value;
            }
        }
        
        public virtual Invert.StateMachine.StateMachineTrigger Winline
        {
            get
            {
                // Winline is registered on CamMatch and CamShortcircuit, and both pairings lead to
                // CamWinline.
                if ((_Winline == null))
                {
                    _Winline = new Invert.StateMachine.StateMachineTrigger(this, "Winline");
                }
                return _Winline;
            }
            set
            {
                _Winline = value;
            }
        }
        
        public virtual Invert.StateMachine.StateMachineTrigger Review
        {
            get
            {
                // Review is registered on CamMenu, CamMatch and CamWinline, and each pairing
                // targets CamReview.
                if ((_Review == null))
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
        
        public virtual Invert.StateMachine.StateMachineTrigger Matchintro
        {
            get
            {
                // Matchintro is registered only on CamMenu, as the route from the menu into
                // CamMatchintro.
                if ((_Matchintro == null))
                {
                    _Matchintro = new Invert.StateMachine.StateMachineTrigger(this, "Matchintro");
                }
                return _Matchintro;
            }
            set
            {
                _Matchintro = value;
            }
        }
        
        public virtual CamIdle CamIdle
        {
            get
            {
                // Assigning null through the setter makes the next read build a fresh instance,
                // which then differs from any instance already wired by Compose.
                if ((_CamIdle == null))
                {
                    _CamIdle = new BlockingFiveNamespace.CamIdle();
                }
                return _CamIdle;
            }
            set
            {
                // Replacing a state after Compose leaves the earlier transitions and the states
                // list pointing at the old instance.
                _CamIdle = value;
            }
        }
        
        public virtual CamMenu CamMenu
        {
            get
            {
                if ((_CamMenu == null))
                {
                    _CamMenu = new BlockingFiveNamespace.CamMenu();
                }
                return _CamMenu;
            }
            set
            {
                _CamMenu = value;
            }
        }
        
        public virtual CamMatch CamMatch
        {
            get
            {
                if ((_CamMatch == null))
                {
                    _CamMatch = new BlockingFiveNamespace.CamMatch();
                }
                return _CamMatch;
            }
            set
            {
                _CamMatch = value;
            }
        }
        
        public virtual CamShortcircuit CamShortcircuit
        {
            get
            {
                if ((_CamShortcircuit == null))
                {
                    _CamShortcircuit = new BlockingFiveNamespace.CamShortcircuit();
                }
                return _CamShortcircuit;
            }
            set
            {
                _CamShortcircuit = value;
            }
        }
        
        public virtual CamWinline CamWinline
        {
            get
            {
                if ((_CamWinline == null))
                {
                    _CamWinline = new BlockingFiveNamespace.CamWinline();
                }
                return _CamWinline;
            }
            set
            {
                _CamWinline = value;
            }
        }
        
        public virtual CamReview CamReview
        {
            get
            {
                if ((_CamReview == null))
                {
                    _CamReview = new BlockingFiveNamespace.CamReview();
                }
                return _CamReview;
            }
            set
            {
                _CamReview = value;
            }
        }
        
        public virtual CamMatchintro CamMatchintro
        {
            get
            {
                if ((_CamMatchintro == null))
                {
                    _CamMatchintro = new BlockingFiveNamespace.CamMatchintro();
                }
                return _CamMatchintro;
            }
            set
            {
                _CamMatchintro = value;
            }
        }
        
        public override void Compose(System.Collections.Generic.List<Invert.StateMachine.State> states)
        {
            // Base composition runs before any state here is added, so anything it places in
            // states or Transitions comes ahead of these entries.
            base.Compose(states);
            // Each transition is stored on its source state, kept in Transitions, and then bound
            // to the shared trigger through AddTrigger on that same state.
            this.CamIdle.Menu = new Invert.StateMachine.StateTransition("Menu", this.CamIdle, this.CamMenu);
            Transitions.Add(this.CamIdle.Menu);
            this.CamIdle.AddTrigger(Menu, this.CamIdle.Menu);
            // Setting StateMachine ties the state back to this instance before the state joins the
            // list.
            this.CamIdle.StateMachine = this;
            states.Add(this.CamIdle);
            // CamMenu gets two exits, Matchintro to CamMatchintro and Review to CamReview, each
            // under its own trigger.
            this.CamMenu.Matchintro = new Invert.StateMachine.StateTransition("Matchintro", this.CamMenu, this.CamMatchintro);
            Transitions.Add(this.CamMenu.Matchintro);
            this.CamMenu.Review = new Invert.StateMachine.StateTransition("Review", this.CamMenu, this.CamReview);
            Transitions.Add(this.CamMenu.Review);
            this.CamMenu.AddTrigger(Matchintro, this.CamMenu.Matchintro);
            this.CamMenu.AddTrigger(Review, this.CamMenu.Review);
            this.CamMenu.StateMachine = this;
            states.Add(this.CamMenu);
            // CamMatch has the most exits, four in all. For example, Review here is paired with
            // CamMatch.Review, which targets CamReview, the same target Review has from CamMenu
            // and CamWinline.
            this.CamMatch.Shortcircuit = new Invert.StateMachine.StateTransition("Shortcircuit", this.CamMatch, this.CamShortcircuit);
            Transitions.Add(this.CamMatch.Shortcircuit);
            this.CamMatch.Winline = new Invert.StateMachine.StateTransition("Winline", this.CamMatch, this.CamWinline);
            Transitions.Add(this.CamMatch.Winline);
            this.CamMatch.Review = new Invert.StateMachine.StateTransition("Review", this.CamMatch, this.CamReview);
            Transitions.Add(this.CamMatch.Review);
            // Menu from CamMatch leads to CamMenu, unlike Menu on CamIdle, which leads from idle
            // into the menu.
            this.CamMatch.Menu = new Invert.StateMachine.StateTransition("Menu", this.CamMatch, this.CamMenu);
            Transitions.Add(this.CamMatch.Menu);
            this.CamMatch.AddTrigger(Shortcircuit, this.CamMatch.Shortcircuit);
            this.CamMatch.AddTrigger(Winline, this.CamMatch.Winline);
            this.CamMatch.AddTrigger(Review, this.CamMatch.Review);
            this.CamMatch.AddTrigger(Menu, this.CamMatch.Menu);
            this.CamMatch.StateMachine = this;
            states.Add(this.CamMatch);
            // From CamShortcircuit, Match leads back to CamMatch, while Winline moves on to
            // CamWinline.
            this.CamShortcircuit.Match = new Invert.StateMachine.StateTransition("Match", this.CamShortcircuit, this.CamMatch);
            Transitions.Add(this.CamShortcircuit.Match);
            this.CamShortcircuit.Winline = new Invert.StateMachine.StateTransition("Winline", this.CamShortcircuit, this.CamWinline);
            Transitions.Add(this.CamShortcircuit.Winline);
            this.CamShortcircuit.AddTrigger(Match, this.CamShortcircuit.Match);
            this.CamShortcircuit.AddTrigger(Winline, this.CamShortcircuit.Winline);
            this.CamShortcircuit.StateMachine = this;
            states.Add(this.CamShortcircuit);
            // From CamWinline, Match returns to CamMatch and Review goes on to CamReview.
            this.CamWinline.Match = new Invert.StateMachine.StateTransition("Match", this.CamWinline, this.CamMatch);
            Transitions.Add(this.CamWinline.Match);
            this.CamWinline.Review = new Invert.StateMachine.StateTransition("Review", this.CamWinline, this.CamReview);
            Transitions.Add(this.CamWinline.Review);
            this.CamWinline.AddTrigger(Match, this.CamWinline.Match);
            this.CamWinline.AddTrigger(Review, this.CamWinline.Review);
            this.CamWinline.StateMachine = this;
            states.Add(this.CamWinline);
            // CamReview has a single exit, Menu, which leads to CamMenu.
            this.CamReview.Menu = new Invert.StateMachine.StateTransition("Menu", this.CamReview, this.CamMenu);
            Transitions.Add(this.CamReview.Menu);
            this.CamReview.AddTrigger(Menu, this.CamReview.Menu);
            this.CamReview.StateMachine = this;
            states.Add(this.CamReview);
            // CamMatchintro is added last, and its only exit, Match, enters CamMatch. The states
            // list therefore ends up ordered idle, menu, match, short circuit, win line, review,
            // match intro.
            this.CamMatchintro.Match = new Invert.StateMachine.StateTransition("Match", this.CamMatchintro, this.CamMatch);
            Transitions.Add(this.CamMatchintro.Match);
            this.CamMatchintro.AddTrigger(Match, this.CamMatchintro.Match);
            this.CamMatchintro.StateMachine = this;
            states.Add(this.CamMatchintro);
        }
    }
}
