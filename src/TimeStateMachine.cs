/*
 * Builds a ten-state machine on the Invert.StateMachine library. The machine is attached to a
 * uFrame ViewModel property and begins in TimeIdle. Ten trigger objects and ten state objects are
 * each created lazily by a caching property getter, so every reference within one machine resolves
 * to the same instance. Compose walks the states one at a time. For each state it builds the
 * outgoing StateTransitions, records them in the shared Transitions collection, binds the matching
 * trigger to each with AddTrigger, points the state back at this machine and appends it to the
 * list it was given. A match runs from TimeIdle through TimeMatchstart into the delay states and
 * comes back to TimeIdle from TimeMatchover.
 */
namespace BlockingFiveNamespace
{
    
    
    /// <summary>
    /// The class holds no game logic of its own. Its behaviour is the start state plus the graph
    /// built in Compose, so changing the flow means editing Compose.
    /// </summary>
    public class TimeStateMachine : Invert.StateMachine.StateMachine
    {
        
        /// <summary>
        /// Backing field for the Matchstart trigger. It stays null until the property getter first
        /// runs, and the nine trigger fields that follow use the same pattern.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _Matchstart;
        
        private Invert.StateMachine.StateMachineTrigger _P1Delay;
        
        private Invert.StateMachine.StateMachineTrigger _P2Delay;
        
        private Invert.StateMachine.StateMachineTrigger _MoveDone;
        
        private Invert.StateMachine.StateMachineTrigger _Shortcircuit;
        
        private Invert.StateMachine.StateMachineTrigger _Matchover;
        
        private Invert.StateMachine.StateMachineTrigger _Blocking;
        
        private Invert.StateMachine.StateMachineTrigger _Stop;
        
        private Invert.StateMachine.StateMachineTrigger _Idle;
        
        private Invert.StateMachine.StateMachineTrigger _Winline;
        
        /// <summary>
        /// Backing field for the start state. It is null until TimeIdle is first read; after that,
        /// StartState and Compose share this one instance. The nine state fields below follow the
        /// same pattern.
        /// </summary>
        private TimeIdle _TimeIdle;
        
        private TimeMatchstart _TimeMatchstart;
        
        private TimeP1Delay _TimeP1Delay;
        
        private TimeP2Delay _TimeP2Delay;
        
        private TimeShortcircuit _TimeShortcircuit;
        
        private TimeMoveDone _TimeMoveDone;
        
        private TimeMatchover _TimeMatchover;
        
        private TimeStop _TimeStop;
        
        private TimeBlocking _TimeBlocking;
        
        private TimeWinline _TimeWinline;
        
        /// <summary>
        /// Passes the ViewModel and property name unchanged to the base class. No states or
        /// triggers are built here.
        /// </summary>
        public TimeStateMachine(uFrame.MVVM.ViewModel vm, string propertyName) : 
                base(vm, propertyName)
        {
        }
        
        /// <summary>
        /// Passes no ViewModel and an empty property name to the base constructor. States and
        /// triggers are still created lazily on first access.
        /// </summary>
        public TimeStateMachine() : 
                base(null, string.Empty)
        {
        }
        
        /// <summary>
        /// Reading this creates TimeIdle if nothing has read it yet. Because the getter caches, the
        /// start state is the same object that Compose wires with the Matchstart transition.
        /// </summary>
        public override Invert.StateMachine.State StartState
        {
            get
            {
                return this.TimeIdle;
            }
        }
        
        /// <summary>
        /// Lazily creates the trigger named "Matchstart", owned by this machine, and reuses it
        /// afterwards. Compose passes this instance to AddTrigger, so a trigger assigned after
        /// Compose leaves the states bound to the old object. Assigning null makes the next read
        /// build a fresh trigger.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Matchstart
        {
            get
            {
                if ((this._Matchstart == null))
                {
                    this._Matchstart = new Invert.StateMachine.StateMachineTrigger(this, "Matchstart");
                }
                return this._Matchstart;
            }
            set
            {
                this._Matchstart = value;
            }
        }
        
        /// <summary>
        /// Compose binds this single P1Delay instance on six states: TimeMatchstart,
        /// TimeShortcircuit, TimeMoveDone, TimeStop, TimeBlocking and TimeWinline. Each binding
        /// uses that state's own transition, and all of them lead to TimeP1Delay.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger P1Delay
        {
            get
            {
                if ((this._P1Delay == null))
                {
                    this._P1Delay = new Invert.StateMachine.StateMachineTrigger(this, "P1Delay");
                }
                return this._P1Delay;
            }
            set
            {
                this._P1Delay = value;
            }
        }
        
        /// <summary>
        /// Bound on the same six states as P1Delay, each time to a separate transition that ends in
        /// TimeP2Delay.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger P2Delay
        {
            get
            {
                if ((this._P2Delay == null))
                {
                    this._P2Delay = new Invert.StateMachine.StateMachineTrigger(this, "P2Delay");
                }
                return this._P2Delay;
            }
            set
            {
                this._P2Delay = value;
            }
        }
        
        /// <summary>
        /// Bound only on TimeP1Delay and TimeP2Delay, both leading to TimeMoveDone.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger MoveDone
        {
            get
            {
                if ((this._MoveDone == null))
                {
                    this._MoveDone = new Invert.StateMachine.StateMachineTrigger(this, "MoveDone");
                }
                return this._MoveDone;
            }
            set
            {
                this._MoveDone = value;
            }
        }
        
        /// <summary>
        /// Bound on TimeP1Delay, TimeP2Delay and TimeMoveDone, all three leading to
        /// TimeShortcircuit.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Shortcircuit
        {
            get
            {
                if ((this._Shortcircuit == null))
                {
                    this._Shortcircuit = new Invert.StateMachine.StateMachineTrigger(this, "Shortcircuit");
                }
                return this._Shortcircuit;
            }
            set
            {
                this._Shortcircuit = value;
            }
        }
        
        /// <summary>
        /// Bound on four states (TimeP1Delay, TimeP2Delay, TimeStop and TimeWinline), each leading
        /// to TimeMatchover. TimeMoveDone, TimeShortcircuit and TimeBlocking have no Matchover
        /// binding.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Matchover
        {
            get
            {
                if ((this._Matchover == null))
                {
                    this._Matchover = new Invert.StateMachine.StateMachineTrigger(this, "Matchover");
                }
                return this._Matchover;
            }
            set
            {
                this._Matchover = value;
            }
        }
        
        /// <summary>
        /// Bound only on the two delay states, leading to TimeBlocking.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Blocking
        {
            get
            {
                if ((this._Blocking == null))
                {
                    this._Blocking = new Invert.StateMachine.StateMachineTrigger(this, "Blocking");
                }
                return this._Blocking;
            }
            set
            {
                this._Blocking = value;
            }
        }
        
        /// <summary>
        /// Bound only on the two delay states, leading to TimeStop.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Stop
        {
            get
            {
                if ((this._Stop == null))
                {
                    this._Stop = new Invert.StateMachine.StateMachineTrigger(this, "Stop");
                }
                return this._Stop;
            }
            set
            {
                this._Stop = value;
            }
        }
        
        /// <summary>
        /// Bound only on TimeMatchover. It is the single route back to TimeIdle and so closes the
        /// match loop.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Idle
        {
            get
            {
                if ((this._Idle == null))
                {
                    this._Idle = new Invert.StateMachine.StateMachineTrigger(this, "Idle");
                }
                return this._Idle;
            }
            set
            {
                this._Idle = value;
            }
        }
        
        /// <summary>
        /// Bound on TimeShortcircuit and TimeMoveDone, leading to TimeWinline.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Winline
        {
            get
            {
                if ((this._Winline == null))
                {
                    this._Winline = new Invert.StateMachine.StateMachineTrigger(this, "Winline");
                }
                return this._Winline;
            }
            set
            {
                this._Winline = value;
            }
        }
        
        /// <summary>
        /// Built with its parameterless constructor and cached. This class sets the state's
        /// StateMachine back-reference only in Compose, so a state read before Compose has not been
        /// linked here yet.
        /// </summary>
        public virtual TimeIdle TimeIdle
        {
            get
            {
                if ((this._TimeIdle == null))
                {
                    this._TimeIdle = new TimeIdle();
                }
                return this._TimeIdle;
            }
            set
            {
                this._TimeIdle = value;
            }
        }
        
        /// <summary>
        /// Entered only from TimeIdle through Matchstart. It can leave only through P1Delay or
        /// P2Delay.
        /// </summary>
        public virtual TimeMatchstart TimeMatchstart
        {
            get
            {
                if ((this._TimeMatchstart == null))
                {
                    this._TimeMatchstart = new TimeMatchstart();
                }
                return this._TimeMatchstart;
            }
            set
            {
                this._TimeMatchstart = value;
            }
        }
        
        /// <summary>
        /// The delay states have the most exits of any state: five each, to TimeMoveDone,
        /// TimeShortcircuit, TimeBlocking, TimeStop and TimeMatchover.
        /// </summary>
        public virtual TimeP1Delay TimeP1Delay
        {
            get
            {
                if ((this._TimeP1Delay == null))
                {
                    this._TimeP1Delay = new TimeP1Delay();
                }
                return this._TimeP1Delay;
            }
            set
            {
                this._TimeP1Delay = value;
            }
        }
        
        public virtual TimeP2Delay TimeP2Delay
        {
            get
            {
                if ((this._TimeP2Delay == null))
                {
                    this._TimeP2Delay = new TimeP2Delay();
                }
                return this._TimeP2Delay;
            }
            set
            {
                this._TimeP2Delay = value;
            }
        }
        
        /// <summary>
        /// Reached from either delay state or from TimeMoveDone. Its exits go back to a delay state
        /// or on to TimeWinline.
        /// </summary>
        public virtual TimeShortcircuit TimeShortcircuit
        {
            get
            {
                if ((this._TimeShortcircuit == null))
                {
                    this._TimeShortcircuit = new TimeShortcircuit();
                }
                return this._TimeShortcircuit;
            }
            set
            {
                this._TimeShortcircuit = value;
            }
        }
        
        public virtual TimeMoveDone TimeMoveDone
        {
            get
            {
                if ((this._TimeMoveDone == null))
                {
                    this._TimeMoveDone = new TimeMoveDone();
                }
                return this._TimeMoveDone;
            }
            set
            {
                this._TimeMoveDone = value;
            }
        }
        
        /// <summary>
        /// The only state with an Idle binding, so every finished match passes through here before
        /// TimeIdle.
        /// </summary>
        public virtual TimeMatchover TimeMatchover
        {
            get
            {
                if ((this._TimeMatchover == null))
                {
                    this._TimeMatchover = new TimeMatchover();
                }
                return this._TimeMatchover;
            }
            set
            {
                this._TimeMatchover = value;
            }
        }
        
        /// <summary>
        /// Reached only from the delay states. It can go back to either delay state or end the
        /// match.
        /// </summary>
        public virtual TimeStop TimeStop
        {
            get
            {
                if ((this._TimeStop == null))
                {
                    this._TimeStop = new TimeStop();
                }
                return this._TimeStop;
            }
            set
            {
                this._TimeStop = value;
            }
        }
        
        /// <summary>
        /// Reached only from the delay states. It has no exit except back to TimeP1Delay or
        /// TimeP2Delay.
        /// </summary>
        public virtual TimeBlocking TimeBlocking
        {
            get
            {
                if ((this._TimeBlocking == null))
                {
                    this._TimeBlocking = new TimeBlocking();
                }
                return this._TimeBlocking;
            }
            set
            {
                this._TimeBlocking = value;
            }
        }
        
        /// <summary>
        /// Reached from TimeShortcircuit or TimeMoveDone. It can resume a delay state or end the
        /// match.
        /// </summary>
        public virtual TimeWinline TimeWinline
        {
            get
            {
                if ((this._TimeWinline == null))
                {
                    this._TimeWinline = new TimeWinline();
                }
                return this._TimeWinline;
            }
            set
            {
                this._TimeWinline = value;
            }
        }
        
        /// <summary>
        /// Fills the given list with the ten states and the inherited Transitions collection with
        /// every edge. Each state gets the same steps in this order: create and store every
        /// outgoing StateTransition on the state's own property, add it to Transitions, bind the
        /// shared trigger to it, set StateMachine to this machine, then append the state. Every
        /// transition's name string equals the name of the trigger bound to it.
        /// </summary>
        public override void Compose(System.Collections.Generic.List<Invert.StateMachine.State> states)
        {
            // The base composition runs first, so anything it places in states comes before the
            // ten states appended below.
            base.Compose(states);
            // TimeIdle gets exactly one exit. Matchstart is the only way out of the start state.
            this.TimeIdle.Matchstart = new Invert.StateMachine.StateTransition("Matchstart", this.TimeIdle, this.TimeMatchstart);
            Transitions.Add(this.TimeIdle.Matchstart);
            this.TimeIdle.AddTrigger(Matchstart, this.TimeIdle.Matchstart);
            // The back-reference is set before the state enters the list, so every state in the
            // list already points at this machine.
            this.TimeIdle.StateMachine = this;
            states.Add(this.TimeIdle);
            // TimeMatchstart gets two exits, one for each delay state. Both transitions are stored
            // before either trigger is bound, and AddTrigger receives the stored objects.
            this.TimeMatchstart.P1Delay = new Invert.StateMachine.StateTransition("P1Delay", this.TimeMatchstart, this.TimeP1Delay);
            Transitions.Add(this.TimeMatchstart.P1Delay);
            this.TimeMatchstart.P2Delay = new Invert.StateMachine.StateTransition("P2Delay", this.TimeMatchstart, this.TimeP2Delay);
            Transitions.Add(this.TimeMatchstart.P2Delay);
            this.TimeMatchstart.AddTrigger(P1Delay, this.TimeMatchstart.P1Delay);
            this.TimeMatchstart.AddTrigger(P2Delay, this.TimeMatchstart.P2Delay);
            this.TimeMatchstart.StateMachine = this;
            states.Add(this.TimeMatchstart);
            // TimeP1Delay gets five exits. Each transition is created and stored first, then all
            // five triggers are bound to those same stored objects. Binding a trigger before its
            // transition property is assigned would pass the property's previous value instead.
            this.TimeP1Delay.MoveDone = new Invert.StateMachine.StateTransition("MoveDone", this.TimeP1Delay, this.TimeMoveDone);
            Transitions.Add(this.TimeP1Delay.MoveDone);
            this.TimeP1Delay.Shortcircuit = new Invert.StateMachine.StateTransition("Shortcircuit", this.TimeP1Delay, this.TimeShortcircuit);
            Transitions.Add(this.TimeP1Delay.Shortcircuit);
            this.TimeP1Delay.Blocking = new Invert.StateMachine.StateTransition("Blocking", this.TimeP1Delay, this.TimeBlocking);
            Transitions.Add(this.TimeP1Delay.Blocking);
            this.TimeP1Delay.Stop = new Invert.StateMachine.StateTransition("Stop", this.TimeP1Delay, this.TimeStop);
            Transitions.Add(this.TimeP1Delay.Stop);
            this.TimeP1Delay.Matchover = new Invert.StateMachine.StateTransition("Matchover", this.TimeP1Delay, this.TimeMatchover);
            Transitions.Add(this.TimeP1Delay.Matchover);
            this.TimeP1Delay.AddTrigger(MoveDone, this.TimeP1Delay.MoveDone);
            this.TimeP1Delay.AddTrigger(Shortcircuit, this.TimeP1Delay.Shortcircuit);
            this.TimeP1Delay.AddTrigger(Blocking, this.TimeP1Delay.Blocking);
            this.TimeP1Delay.AddTrigger(Stop, this.TimeP1Delay.Stop);
            this.TimeP1Delay.AddTrigger(Matchover, this.TimeP1Delay.Matchover);
            this.TimeP1Delay.StateMachine = this;
            states.Add(this.TimeP1Delay);
            // TimeP2Delay gets the same five targets as TimeP1Delay. Each is a separate transition
            // object whose source is TimeP2Delay, so the two delay states share targets but never
            // share a transition.
            this.TimeP2Delay.MoveDone = new Invert.StateMachine.StateTransition("MoveDone", this.TimeP2Delay, this.TimeMoveDone);
            Transitions.Add(this.TimeP2Delay.MoveDone);
            this.TimeP2Delay.Shortcircuit = new Invert.StateMachine.StateTransition("Shortcircuit", this.TimeP2Delay, this.TimeShortcircuit);
            Transitions.Add(this.TimeP2Delay.Shortcircuit);
            this.TimeP2Delay.Blocking = new Invert.StateMachine.StateTransition("Blocking", this.TimeP2Delay, this.TimeBlocking);
            Transitions.Add(this.TimeP2Delay.Blocking);
            this.TimeP2Delay.Stop = new Invert.StateMachine.StateTransition("Stop", this.TimeP2Delay, this.TimeStop);
            Transitions.Add(this.TimeP2Delay.Stop);
            this.TimeP2Delay.Matchover = new Invert.StateMachine.StateTransition("Matchover", this.TimeP2Delay, this.TimeMatchover);
            Transitions.Add(this.TimeP2Delay.Matchover);
            this.TimeP2Delay.AddTrigger(MoveDone, this.TimeP2Delay.MoveDone);
            this.TimeP2Delay.AddTrigger(Shortcircuit, this.TimeP2Delay.Shortcircuit);
            this.TimeP2Delay.AddTrigger(Blocking, this.TimeP2Delay.Blocking);
            this.TimeP2Delay.AddTrigger(Stop, this.TimeP2Delay.Stop);
            this.TimeP2Delay.AddTrigger(Matchover, this.TimeP2Delay.Matchover);
            this.TimeP2Delay.StateMachine = this;
            states.Add(this.TimeP2Delay);
            // TimeShortcircuit has no direct Matchover edge. From here a match can end only by
            // first going through TimeWinline or back into a delay state.
            this.TimeShortcircuit.P1Delay = new Invert.StateMachine.StateTransition("P1Delay", this.TimeShortcircuit, this.TimeP1Delay);
            Transitions.Add(this.TimeShortcircuit.P1Delay);
            this.TimeShortcircuit.P2Delay = new Invert.StateMachine.StateTransition("P2Delay", this.TimeShortcircuit, this.TimeP2Delay);
            Transitions.Add(this.TimeShortcircuit.P2Delay);
            this.TimeShortcircuit.Winline = new Invert.StateMachine.StateTransition("Winline", this.TimeShortcircuit, this.TimeWinline);
            Transitions.Add(this.TimeShortcircuit.Winline);
            this.TimeShortcircuit.AddTrigger(P1Delay, this.TimeShortcircuit.P1Delay);
            this.TimeShortcircuit.AddTrigger(P2Delay, this.TimeShortcircuit.P2Delay);
            this.TimeShortcircuit.AddTrigger(Winline, this.TimeShortcircuit.Winline);
            this.TimeShortcircuit.StateMachine = this;
            states.Add(this.TimeShortcircuit);
            // TimeMoveDone gets four exits: both delay states, TimeWinline and TimeShortcircuit.
            // It has no Stop, Blocking or Matchover edge.
            this.TimeMoveDone.P1Delay = new Invert.StateMachine.StateTransition("P1Delay", this.TimeMoveDone, this.TimeP1Delay);
            Transitions.Add(this.TimeMoveDone.P1Delay);
            this.TimeMoveDone.P2Delay = new Invert.StateMachine.StateTransition("P2Delay", this.TimeMoveDone, this.TimeP2Delay);
            Transitions.Add(this.TimeMoveDone.P2Delay);
            this.TimeMoveDone.Winline = new Invert.StateMachine.StateTransition("Winline", this.TimeMoveDone, this.TimeWinline);
            Transitions.Add(this.TimeMoveDone.Winline);
            this.TimeMoveDone.Shortcircuit = new Invert.StateMachine.StateTransition("Shortcircuit", this.TimeMoveDone, this.TimeShortcircuit);
            Transitions.Add(this.TimeMoveDone.Shortcircuit);
            this.TimeMoveDone.AddTrigger(P1Delay, this.TimeMoveDone.P1Delay);
            this.TimeMoveDone.AddTrigger(P2Delay, this.TimeMoveDone.P2Delay);
            this.TimeMoveDone.AddTrigger(Winline, this.TimeMoveDone.Winline);
            this.TimeMoveDone.AddTrigger(Shortcircuit, this.TimeMoveDone.Shortcircuit);
            this.TimeMoveDone.StateMachine = this;
            states.Add(this.TimeMoveDone);
            // Example path: TimeIdle, then Matchstart to TimeMatchstart, P1Delay to TimeP1Delay,
            // MoveDone to TimeMoveDone, P2Delay to TimeP2Delay, Matchover to TimeMatchover, and
            // Idle back to TimeIdle.
            this.TimeMatchover.Idle = new Invert.StateMachine.StateTransition("Idle", this.TimeMatchover, this.TimeIdle);
            Transitions.Add(this.TimeMatchover.Idle);
            this.TimeMatchover.AddTrigger(Idle, this.TimeMatchover.Idle);
            this.TimeMatchover.StateMachine = this;
            states.Add(this.TimeMatchover);
            // TimeStop gets three exits: back to either delay state, or Matchover to end the
            // match.
            this.TimeStop.P1Delay = new Invert.StateMachine.StateTransition("P1Delay", this.TimeStop, this.TimeP1Delay);
            Transitions.Add(this.TimeStop.P1Delay);
            this.TimeStop.P2Delay = new Invert.StateMachine.StateTransition("P2Delay", this.TimeStop, this.TimeP2Delay);
            Transitions.Add(this.TimeStop.P2Delay);
            this.TimeStop.Matchover = new Invert.StateMachine.StateTransition("Matchover", this.TimeStop, this.TimeMatchover);
            Transitions.Add(this.TimeStop.Matchover);
            this.TimeStop.AddTrigger(P1Delay, this.TimeStop.P1Delay);
            this.TimeStop.AddTrigger(P2Delay, this.TimeStop.P2Delay);
            this.TimeStop.AddTrigger(Matchover, this.TimeStop.Matchover);
            this.TimeStop.StateMachine = this;
            states.Add(this.TimeStop);
            // TimeBlocking gets only the two delay exits, so a match cannot end directly from this
            // state.
            this.TimeBlocking.P1Delay = new Invert.StateMachine.StateTransition("P1Delay", this.TimeBlocking, this.TimeP1Delay);
            Transitions.Add(this.TimeBlocking.P1Delay);
            this.TimeBlocking.P2Delay = new Invert.StateMachine.StateTransition("P2Delay", this.TimeBlocking, this.TimeP2Delay);
            Transitions.Add(this.TimeBlocking.P2Delay);
            this.TimeBlocking.AddTrigger(P1Delay, this.TimeBlocking.P1Delay);
            this.TimeBlocking.AddTrigger(P2Delay, this.TimeBlocking.P2Delay);
            this.TimeBlocking.StateMachine = this;
            states.Add(this.TimeBlocking);
            // TimeWinline is appended last. After base entries, the list order is Idle,
            // Matchstart, P1Delay, P2Delay, Shortcircuit, MoveDone, Matchover, Stop, Blocking,
            // Winline, matching the order of these blocks.
            this.TimeWinline.P1Delay = new Invert.StateMachine.StateTransition("P1Delay", this.TimeWinline, this.TimeP1Delay);
            Transitions.Add(this.TimeWinline.P1Delay);
            this.TimeWinline.P2Delay = new Invert.StateMachine.StateTransition("P2Delay", this.TimeWinline, this.TimeP2Delay);
            Transitions.Add(this.TimeWinline.P2Delay);
            this.TimeWinline.Matchover = new Invert.StateMachine.StateTransition("Matchover", this.TimeWinline, this.TimeMatchover);
            Transitions.Add(this.TimeWinline.Matchover);
            this.TimeWinline.AddTrigger(P1Delay, this.TimeWinline.P1Delay);
            this.TimeWinline.AddTrigger(P2Delay, this.TimeWinline.P2Delay);
            this.TimeWinline.AddTrigger(Matchover, this.TimeWinline.Matchover);
            this.TimeWinline.StateMachine = this;
            states.Add(this.TimeWinline);
        }
    }
}
