/*
 * Defines a game-flow state machine with five states (loading, intro, menu, match, paused) and
 * four named triggers, built on the Invert.StateMachine base. States and triggers are created
 * lazily by their properties, so every read after the first returns the same instance. Compose
 * wires the graph. For each state it builds named StateTransition objects, records them in
 * Transitions, binds triggers to them with AddTrigger, sets the state's back-reference to this
 * machine and appends the state to the supplied list. The machine starts in GameLoading, which can
 * only move on to GameIntro and is not the target of any transition.
 */
namespace BlockingFiveNamespace
{
    
    /// <summary>
    /// Triggers are shared across states. The single Menu trigger, for example, is bound in
    /// GameIntro, GameMatch and GamePaused, and each of those states maps it to its own transition.
    /// </summary>
    public class GameStateMachine  : Invert.StateMachine.StateMachine
    {
        
        /// <summary>
        /// Backing fields stay null until the matching property is first read or assigned.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _Intro;
        
        private Invert.StateMachine.StateMachineTrigger _Menu;
        
        private Invert.StateMachine.StateMachineTrigger _Match;
        
        private Invert.StateMachine.StateMachineTrigger _Paused;
        
        private GameIntro _GameIntro;
        
        private GameMenu _GameMenu;
        
        private GameMatch _GameMatch;
        
        private GamePaused _GamePaused;
        
        private GameLoading _GameLoading;
        
        public GameStateMachine(uFrame.MVVM.ViewModel vm, string propertyName) : 
                base(vm, propertyName)
        {
        }
        
        /// <summary>
        /// Passes a null view model and an empty property name to the base constructor.
        /// </summary>
        public GameStateMachine() : 
                base(null, string.Empty)
        {
        }
        
        /// <summary>
        /// Returns the lazily created GameLoading instance, so the machine begins in loading and
        /// its only way out is the Intro trigger.
        /// </summary>
        public override Invert.StateMachine.State StartState
        {
            get
            {
                return this.GameLoading;
            }
        }
        
        /// <summary>
        /// Created on first read with the name "Intro". Compose reads this property when binding,
        /// so assigning a different trigger affects only states wired by a later Compose call.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Intro
        {
            get
            {
                if ((this._Intro == null))
                {
                    this._Intro = new Invert.StateMachine.StateMachineTrigger(this, "Intro");
                }
                return this._Intro;
            }
            set
            {
                this._Intro = value;
            }
        }
        
        public virtual Invert.StateMachine.StateMachineTrigger Menu
        {
            get
            {
                if ((this._Menu == null))
                {
                    this._Menu = new Invert.StateMachine.StateMachineTrigger(this, "Menu");
                }
                return this._Menu;
            }
            set
            {
                this._Menu = value;
            }
        }
        
        public virtual Invert.StateMachine.StateMachineTrigger Match
        {
            get
            {
                if ((this._Match == null))
                {
                    this._Match = new Invert.StateMachine.StateMachineTrigger(this, "Match");
                }
                return this._Match;
            }
            set
            {
                this._Match = value;
            }
        }
        
        public virtual Invert.StateMachine.StateMachineTrigger Paused
        {
            get
            {
                if ((this._Paused == null))
                {
                    this._Paused = new Invert.StateMachine.StateMachineTrigger(this, "Paused");
                }
                return this._Paused;
            }
            set
            {
                this._Paused = value;
            }
        }
        
        /// <summary>
        /// State properties follow the same lazy pattern. Compose reads them, so a replacement
        /// state must be assigned before Compose to be wired in.
        /// </summary>
        public virtual GameIntro GameIntro
        {
            get
            {
                if ((this._GameIntro == null))
                {
                    this._GameIntro = new GameIntro();
                }
                return this._GameIntro;
            }
            set
            {
                this._GameIntro = value;
            }
        }
        
        public virtual GameMenu GameMenu
        {
            get
            {
                if ((this._GameMenu == null))
                {
                    this._GameMenu = new GameMenu();
                }
                return this._GameMenu;
            }
            set
            {
                this._GameMenu = value;
            }
        }
        
        public virtual GameMatch GameMatch
        {
            get
            {
                if ((this._GameMatch == null))
                {
                    this._GameMatch = new GameMatch();
                }
                return this._GameMatch;
            }
            set
            {
                this._GameMatch = value;
            }
        }
        
        public virtual GamePaused GamePaused
        {
            get
            {
                if ((this._GamePaused == null))
                {
                    this._GamePaused = new GamePaused();
                }
                return this._GamePaused;
            }
            set
            {
                this._GamePaused = value;
            }
        }
        
        public virtual GameLoading GameLoading
        {
            get
            {
                if ((this._GameLoading == null))
                {
                    this._GameLoading = new GameLoading();
                }
                return this._GameLoading;
            }
            set
            {
                this._GameLoading = value;
            }
        }
        
        /// <summary>
        /// Each block first stores the new transition on the state's property and then passes that
        /// same property to AddTrigger. This keeps the bound transition and the entry in
        /// Transitions as one object, so the transition must be created before AddTrigger reads it
        /// back.
        /// </summary>
        public override void Compose(System.Collections.Generic.List<Invert.StateMachine.State> states)
        {
            // Calls the base implementation before any of this class's states are added to the
            // list.
            base.Compose(states);
            this.GameIntro.Menu = new Invert.StateMachine.StateTransition("Menu", this.GameIntro, this.GameMenu);
            this.Transitions.Add(this.GameIntro.Menu);
            this.GameIntro.Paused = new Invert.StateMachine.StateTransition("Paused", this.GameIntro, this.GamePaused);
            this.Transitions.Add(this.GameIntro.Paused);
            // Firing Menu while in GameIntro follows GameIntro.Menu to GameMenu, and firing Paused
            // follows GameIntro.Paused to GamePaused.
            this.GameIntro.AddTrigger(Menu, this.GameIntro.Menu);
            this.GameIntro.AddTrigger(Paused, this.GameIntro.Paused);
            // The back-reference is set before the state is added to the list, so every listed
            // state already points at this machine.
            this.GameIntro.StateMachine = this;
            states.Add(this.GameIntro);
            this.GameMenu.Match = new Invert.StateMachine.StateTransition("Match", this.GameMenu, this.GameMatch);
            this.Transitions.Add(this.GameMenu.Match);
            this.GameMenu.Paused = new Invert.StateMachine.StateTransition("Paused", this.GameMenu, this.GamePaused);
            this.Transitions.Add(this.GameMenu.Paused);
            // From the menu, Match leads into GameMatch and Paused into GamePaused. Menu itself is
            // not bound here.
            this.GameMenu.AddTrigger(Match, this.GameMenu.Match);
            this.GameMenu.AddTrigger(Paused, this.GameMenu.Paused);
            this.GameMenu.StateMachine = this;
            states.Add(this.GameMenu);
            this.GameMatch.Menu = new Invert.StateMachine.StateTransition("Menu", this.GameMatch, this.GameMenu);
            this.Transitions.Add(this.GameMatch.Menu);
            // Every gameplay state except GameLoading has a Paused transition into GamePaused.
            this.GameMatch.Paused = new Invert.StateMachine.StateTransition("Paused", this.GameMatch, this.GamePaused);
            this.Transitions.Add(this.GameMatch.Paused);
            this.GameMatch.AddTrigger(Menu, this.GameMatch.Menu);
            this.GameMatch.AddTrigger(Paused, this.GameMatch.Paused);
            this.GameMatch.StateMachine = this;
            states.Add(this.GameMatch);
            // GamePaused has three exits: Intro returns to GameIntro, Menu to GameMenu and Match
            // back to GameMatch. It binds no Paused trigger of its own.
            this.GamePaused.Intro = new Invert.StateMachine.StateTransition("Intro", this.GamePaused, this.GameIntro);
            this.Transitions.Add(this.GamePaused.Intro);
            this.GamePaused.Menu = new Invert.StateMachine.StateTransition("Menu", this.GamePaused, this.GameMenu);
            this.Transitions.Add(this.GamePaused.Menu);
            this.GamePaused.Match = new Invert.StateMachine.StateTransition("Match", this.GamePaused, this.GameMatch);
            this.Transitions.Add(this.GamePaused.Match);
            this.GamePaused.AddTrigger(Intro, this.GamePaused.Intro);
            this.GamePaused.AddTrigger(Menu, this.GamePaused.Menu);
            this.GamePaused.AddTrigger(Match, this.GamePaused.Match);
            this.GamePaused.StateMachine = this;
            states.Add(this.GamePaused);
            // GameLoading gets a single transition. Since no state targets it, it is left on the
            // first Intro trigger and never re-entered through this graph.
            this.GameLoading.Intro = new Invert.StateMachine.StateTransition("Intro", this.GameLoading, this.GameIntro);
            this.Transitions.Add(this.GameLoading.Intro);
            this.GameLoading.AddTrigger(Intro, this.GameLoading.Intro);
            this.GameLoading.StateMachine = this;
            states.Add(this.GameLoading);
        }
    }
}
