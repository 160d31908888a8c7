/*
 * Builds a dialog state machine with one hub state, DiaIdle, and seven outcome states that each
 * return to it. Its properties create the triggers and states on first read and cache them in
 * private fields, so every read inside StartState and Compose sees the same instance. Compose
 * wires the graph state by state. It builds named transitions, adds them to the inherited
 * Transitions list and binds each shared trigger to that state's own transition with AddTrigger.
 * It then sets the state's machine reference and appends the state to the list it is given. The
 * only path that skips DiaIdle is DiaGiveup on to DiaPlayerGaveup.
 */
using System.Collections.Generic;
using Invert.StateMachine;
using uFrame.MVVM;

namespace BlockingFiveNamespace
{
    /// <summary>
    /// The graph is fixed in Compose. A subclass or caller can swap a trigger or state through the
    /// virtual properties, but the swap is only wired in if it happens before Compose reads that
    /// property.
    /// </summary>
    public class DialogStateMachine : Invert.StateMachine.StateMachine
    {
        /// <summary>
        /// Backing fields for the eight triggers; each stays null until its property is first read
        /// or assigned. One trigger object is bound on every state that can fire it, so _Idle ends
        /// up bound on seven states, each time to a different transition.
        /// </summary>
        private StateMachineTrigger _Idle;
        private StateMachineTrigger _Giveup;
        private StateMachineTrigger _Walkover;
        private StateMachineTrigger _PlayerGaveup;
        private StateMachineTrigger _Winner;
        private StateMachineTrigger _Refresh;
        private StateMachineTrigger _Error;
        private StateMachineTrigger _Exit;
        
        /// <summary>
        /// Backing fields for the eight states, filled lazily like the triggers; StartState and
        /// Compose both reach DiaIdle through its property, so they share one object.
        /// </summary>
        private DiaIdle _DiaIdle;
        private DiaGiveup _DiaGiveup;
        private DiaPlayerGaveup _DiaPlayerGaveup;
        private DiaWinner _DiaWinner;
        private DiaWalkover _DiaWalkover;
        private DiaExit _DiaExit;
        private DiaRefresh _DiaRefresh;
        private DiaError _DiaError;
        /// <summary>
        /// Passes the owning view model and property name straight to the base constructor; no
        /// trigger or state is built here, since each is created on first use.
        /// </summary>
        public DialogStateMachine(ViewModel vm, string propertyName) : base(vm, propertyName)
        {
        }

        /// <summary>
        /// Builds the machine with no view model; like the other constructor it creates no triggers
        /// or states up front.
        /// </summary>
        public DialogStateMachine() : base(null, string.Empty)
        {
        }
        
      	/// <summary>
      	/// Reads the lazy DiaIdle property, so the start state is the same object Compose wires as
      	/// the hub; replacing DiaIdle through its setter also changes what this returns.
      	/// </summary>
      	public override Invert.StateMachine.State StartState
        {
            get
            {
                return DiaIdle;
            }
            
        }
        /// <summary>
        /// Pattern shared by every trigger property: the first read creates a trigger owned by this
        /// machine under the given name and caches it, and later reads return the cached object.
        /// Assigning null makes the next read create a fresh trigger.
        /// </summary>
        public virtual StateMachineTrigger Idle
        {
            get
            {
                if (this._Idle == null)
                {
                	this._Idle = new StateMachineTrigger(this, "Idle");
                }
                return this._Idle;
            }
            set
            {
                this._Idle = value;
            }
        }
        /// <summary>
        /// Bound only on DiaIdle, where it leads to DiaGiveup.
        /// </summary>
        public virtual StateMachineTrigger Giveup
        {
            get
            {
                if (this._Giveup == null)
                {
                	this._Giveup = new StateMachineTrigger(this, "Giveup");
                }
                return this._Giveup;
            }
            set
            {
                this._Giveup = value;
            }
        }
        /// <summary>
        /// Bound only on DiaIdle, where it leads to DiaWalkover.
        /// </summary>
        public virtual StateMachineTrigger Walkover
        {
            get
            {
                if (this._Walkover == null)
                {
                	this._Walkover = new StateMachineTrigger(this, "Walkover");
                }
                return this._Walkover;
            }
            set
            {
                this._Walkover = value;
            }
        }
        /// <summary>
        /// Bound on two states: from DiaIdle and from DiaGiveup it leads to DiaPlayerGaveup,
        /// through two separate transitions.
        /// </summary>
        public virtual StateMachineTrigger PlayerGaveup
        {
            get
            {
                if (this._PlayerGaveup == null)
                {
                	this._PlayerGaveup = new StateMachineTrigger(this, "PlayerGaveup");
                }
                return this._PlayerGaveup;
            }
            set
            {
                this._PlayerGaveup = value;
            }
        }
        /// <summary>
        /// Winner, Refresh, Error and Exit are each bound only on DiaIdle and lead to the Dia state
        /// of the same name.
        /// </summary>
        public virtual StateMachineTrigger Winner
        {
            get
            {
                if (this._Winner == null)
                {
                	this._Winner = new StateMachineTrigger(this, "Winner");
                }
                return this._Winner;
            }
            set
            {
                this._Winner = value;
            }
        }
        public virtual StateMachineTrigger Refresh
        {
            get
            {
                if (this._Refresh == null)
                {
                	this._Refresh = new StateMachineTrigger(this, "Refresh");
                }
                return this._Refresh;
            }
            set
            {
                this._Refresh = value;
            }
        }
        public virtual StateMachineTrigger Error
        {
            get
            {
                if (this._Error == null)
                {
                	this._Error = new StateMachineTrigger(this, "Error");
                }
                return this._Error;
            }
            set
            {
                this._Error = value;
            }
        }
        public virtual StateMachineTrigger Exit
        {
            get
            {
                if (this._Exit == null)
                {
                	this._Exit = new StateMachineTrigger(this, "Exit");
                }
                return this._Exit;
            }
            set
            {
                this._Exit = value;
            }
        }
        /// <summary>
        /// State properties follow the trigger pattern: each is created with a parameterless
        /// constructor on first read and cached. Compose, not the constructor, sets each state's
        /// StateMachine reference.
        /// </summary>
        public virtual DiaIdle DiaIdle
        {
            get
            {
                if (this._DiaIdle == null)
                {
                	this._DiaIdle = new DiaIdle();
                }
                return this._DiaIdle;
            }
            set
            {
                this._DiaIdle = value;
            }
        }
        /// <summary>
        /// DiaGiveup is the only outcome state with two exits: back to DiaIdle or on to
        /// DiaPlayerGaveup.
        /// </summary>
        public virtual DiaGiveup DiaGiveup
        {
            get
            {
                if (this._DiaGiveup == null)
                {
                	this._DiaGiveup = new DiaGiveup();
                }
                return this._DiaGiveup;
            }
            set
            {
                this._DiaGiveup = value;
            }
        }
        public virtual DiaPlayerGaveup DiaPlayerGaveup
        {
            get
            {
                if (this._DiaPlayerGaveup == null)
                {
                	this._DiaPlayerGaveup = new DiaPlayerGaveup();
                }
                return this._DiaPlayerGaveup;
            }
            set
            {
                this._DiaPlayerGaveup = value;
            }
        }
        public virtual DiaWinner DiaWinner
        {
            get
            {
                if (this._DiaWinner == null)
                {
                	this._DiaWinner = new DiaWinner();
                }
                return this._DiaWinner;
            }
            set
            {
                this._DiaWinner = value;
            }
        }
        public virtual DiaWalkover DiaWalkover
        {
            get
            {
                if (this._DiaWalkover == null)
                {
                	this._DiaWalkover = new DiaWalkover();
                }
                return this._DiaWalkover;
            }
            set
            {
                this._DiaWalkover = value;
            }
        }
        public virtual DiaExit DiaExit
        {
            get
            {
                if (this._DiaExit == null)
                {
                	this._DiaExit = new DiaExit();
                }
                return this._DiaExit;
            }
            set
            {
                this._DiaExit = value;
            }
        }
        public virtual DiaRefresh DiaRefresh
        {
            get
            {
                if (this._DiaRefresh == null)
                {
                	this._DiaRefresh = new DiaRefresh();
                }
                return this._DiaRefresh;
            }
            set
            {
                this._DiaRefresh = value;
            }
        }
        public virtual DiaError DiaError
        {
            get
            {
                if (this._DiaError == null)
                {
                	this._DiaError = new DiaError();
                }
                return this._DiaError;
            }
            set
            {
                this._DiaError = value;
            }
        }
        
        /// <summary>
        /// Calls the base first, then wires the states in a fixed order, appending each one only
        /// after its transitions and triggers are set. The list ends as DiaIdle, DiaGiveup,
        /// DiaPlayerGaveup, DiaWinner, DiaWalkover, DiaExit, DiaRefresh, DiaError. Every transition
        /// is stored both on a property of its source state and in Transitions.
        /// </summary>
        public override void Compose(List<State> states)
                {
                    base.Compose(states);
                    // Each StateTransition gets a name, a source and a target, and the name
                    // matches the trigger later bound to it; for example "Giveup" runs from
                    // DiaIdle to DiaGiveup.
                    DiaIdle.Giveup = new StateTransition("Giveup",DiaIdle, DiaGiveup);
                    Transitions.Add(DiaIdle.Giveup);
                    DiaIdle.Walkover = new StateTransition("Walkover",DiaIdle, DiaWalkover);
                    Transitions.Add(DiaIdle.Walkover);
                    DiaIdle.PlayerGaveup = new StateTransition("PlayerGaveup",DiaIdle, DiaPlayerGaveup);
                    Transitions.Add(DiaIdle.PlayerGaveup);
                    DiaIdle.Winner = new StateTransition("Winner",DiaIdle, DiaWinner);
                    Transitions.Add(DiaIdle.Winner);
                    DiaIdle.Refresh = new StateTransition("Refresh",DiaIdle, DiaRefresh);
                    Transitions.Add(DiaIdle.Refresh);
                    DiaIdle.Error = new StateTransition("Error",DiaIdle, DiaError);
                    Transitions.Add(DiaIdle.Error);
                    DiaIdle.Exit = new StateTransition("Exit",DiaIdle, DiaExit);
                    Transitions.Add(DiaIdle.Exit);
                	// All seven transitions are built above, so each AddTrigger call receives a
                	// transition object and not null.
                	DiaIdle.AddTrigger(Giveup, DiaIdle.Giveup);
                	DiaIdle.AddTrigger(Walkover, DiaIdle.Walkover);
                	DiaIdle.AddTrigger(PlayerGaveup, DiaIdle.PlayerGaveup);
                	DiaIdle.AddTrigger(Winner, DiaIdle.Winner);
                	DiaIdle.AddTrigger(Refresh, DiaIdle.Refresh);
                	DiaIdle.AddTrigger(Error, DiaIdle.Error);
                	DiaIdle.AddTrigger(Exit, DiaIdle.Exit);
        
                    // The back-reference is set before the state joins the list.
                    DiaIdle.StateMachine = this;
                    states.Add(DiaIdle);
                    // The Idle trigger returns to the hub. The same PlayerGaveup trigger used on
                    // DiaIdle is bound again below to DiaGiveup's own transition into
                    // DiaPlayerGaveup.
                    DiaGiveup.Idle = new StateTransition("Idle",DiaGiveup, DiaIdle);
                    Transitions.Add(DiaGiveup.Idle);
                    DiaGiveup.PlayerGaveup = new StateTransition("PlayerGaveup",DiaGiveup, DiaPlayerGaveup);
                    Transitions.Add(DiaGiveup.PlayerGaveup);
                	DiaGiveup.AddTrigger(Idle, DiaGiveup.Idle);
                	DiaGiveup.AddTrigger(PlayerGaveup, DiaGiveup.PlayerGaveup);
        
                    DiaGiveup.StateMachine = this;
                    states.Add(DiaGiveup);
                    // From here on each outcome state gets a single Idle transition back to
                    // DiaIdle, all bound to the one shared Idle trigger.
                    DiaPlayerGaveup.Idle = new StateTransition("Idle",DiaPlayerGaveup, DiaIdle);
                    Transitions.Add(DiaPlayerGaveup.Idle);
                	DiaPlayerGaveup.AddTrigger(Idle, DiaPlayerGaveup.Idle);
        
                    DiaPlayerGaveup.StateMachine = this;
                    states.Add(DiaPlayerGaveup);
                    DiaWinner.Idle = new StateTransition("Idle",DiaWinner, DiaIdle);
                    Transitions.Add(DiaWinner.Idle);
                	DiaWinner.AddTrigger(Idle, DiaWinner.Idle);
        
                    DiaWinner.StateMachine = this;
                    states.Add(DiaWinner);
                    DiaWalkover.Idle = new StateTransition("Idle",DiaWalkover, DiaIdle);
                    Transitions.Add(DiaWalkover.Idle);
                	DiaWalkover.AddTrigger(Idle, DiaWalkover.Idle);
        
                    DiaWalkover.StateMachine = this;
                    states.Add(DiaWalkover);
                    // DiaExit is not terminal here: its Idle transition leads back to DiaIdle like
                    // the others.
                    DiaExit.Idle = new StateTransition("Idle",DiaExit, DiaIdle);
                    Transitions.Add(DiaExit.Idle);
                	DiaExit.AddTrigger(Idle, DiaExit.Idle);
        
                    DiaExit.StateMachine = this;
                    states.Add(DiaExit);
                    DiaRefresh.Idle = new StateTransition("Idle",DiaRefresh, DiaIdle);
                    Transitions.Add(DiaRefresh.Idle);
                	DiaRefresh.AddTrigger(Idle, DiaRefresh.Idle);
        
                    DiaRefresh.StateMachine = this;
                    states.Add(DiaRefresh);
                    // DiaError is wired last and, like the others, can only return to DiaIdle.
                    DiaError.Idle = new StateTransition("Idle",DiaError, DiaIdle);
                    Transitions.Add(DiaError.Idle);
                	DiaError.AddTrigger(Idle, DiaError.Idle);
        
                    DiaError.StateMachine = this;
                    states.Add(DiaError);
        
                }
        
    }
}
