/*
 * Defines the match flow as a graph of fifteen states joined by named transitions, built on the
 * Invert state machine base class. Every trigger and every state is created lazily by its property
 * getter and kept in a private field. Repeated reads through a property therefore return one
 * instance until a setter replaces it. Compose wires the graph. For each state it creates the
 * outgoing transitions, records them in Transitions and pairs each with a shared trigger through
 * AddTrigger. It then points the state back at this machine and appends the state to the states
 * list. The start state is MatchIdle, and from MatchMatchwin the Idle transition leads back to it.
 */
namespace BlockingFiveNamespace
{
    /// <summary>
    /// Holds one field per trigger and one per state. The constructors leave all of them null; only
    /// the property getters and setters fill them.
    /// </summary>
    public class MatchStateMachine : Invert.StateMachine.StateMachine
    {
        
        /// <summary>
        /// Backing fields for the sixteen triggers. One trigger instance is shared by every state
        /// that reacts to it. For example, Compose registers MoveDone on P1MoveDelay, P2MoveDelay
        /// and MatchShortcircuit, each time paired with that state's own transition.
        /// </summary>
        private Invert.StateMachine.StateMachineTrigger _NextMoveP1;
        
        private Invert.StateMachine.StateMachineTrigger _NextMoveP2;
        
        private Invert.StateMachine.StateMachineTrigger _MoveDone;
        
        private Invert.StateMachine.StateMachineTrigger _TurnShift;
        
        private Invert.StateMachine.StateMachineTrigger _Winline;
        
        private Invert.StateMachine.StateMachineTrigger _Matchwin;
        
        private Invert.StateMachine.StateMachineTrigger _Shortcircuit;
        
        private Invert.StateMachine.StateMachineTrigger _DelayOver;
        
        private Invert.StateMachine.StateMachineTrigger _Walkover;
        
        private Invert.StateMachine.StateMachineTrigger _RefreshBoard;
        
        private Invert.StateMachine.StateMachineTrigger _Blocking;
        
        private Invert.StateMachine.StateMachineTrigger _GaveUp;
        
        private Invert.StateMachine.StateMachineTrigger _Matchintro;
        
        private Invert.StateMachine.StateMachineTrigger _Idle;
        
        private Invert.StateMachine.StateMachineTrigger _Setup;
        
        private Invert.StateMachine.StateMachineTrigger _SetupShortcircuit;
        
        /// <summary>
        /// Backing fields for the fifteen states. Each state object also carries its outgoing
        /// transitions as members, and Compose assigns those.
        /// </summary>
        private MatchIdle _MatchIdle;
        
        private P1MoveDelay _P1MoveDelay;
        
        private MatchTurnShift _MatchTurnShift;
        
        private MatchShortcircuit _MatchShortcircuit;
        
        private MatchWalkover _MatchWalkover;
        
        private PlayerGaveUp _PlayerGaveUp;
        
        private P2MoveDelay _P2MoveDelay;
        
        private MatchBlocking _MatchBlocking;
        
        private MatchWinline _MatchWinline;
        
        private MatchMatchwin _MatchMatchwin;
        
        private PlayMoveDone _PlayMoveDone;
        
        private MatchRefreshBoard _MatchRefreshBoard;
        
        private MatchIntro _MatchIntro;
        
        private MatchSetup _MatchSetup;
        
        private MatchSetupShortcircuit _MatchSetupShortcircuit;
        
        /// <summary>
        /// Binds the machine to a uFrame view model and a property name, both passed unchanged to
        /// the base constructor.
        /// </summary>
        public MatchStateMachine(uFrame.MVVM.ViewModel vm, string propertyName) : 
                base(vm, propertyName)
        {
        }
        
        /// <summary>
        /// Builds a machine with a null view model. Triggers, states and Compose behave the same as
        /// with the other constructor, because none of them reads these arguments here.
        /// </summary>
        public MatchStateMachine() : 
                base(null, string.Empty)
        {
        }
        
        /// <summary>
        /// Reads MatchIdle through its property, so the start state is the instance Compose wires
        /// with the Setup transition, unless MatchIdle is replaced in between.
        /// </summary>
        public override Invert.StateMachine.State StartState
        {
            get
            {
                return this.MatchIdle;
            }
        }
        
        /// <summary>
        /// Shared trigger whose transitions lead to P1MoveDelay. Compose registers it on
        /// MatchTurnShift, MatchBlocking and MatchIntro.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger NextMoveP1
        {
            get
            {
                // On the first read the getter creates the trigger, and later reads return that
                // same object. If a setter stores null, the next read creates a fresh trigger,
                // which is not registered on any state wired by an earlier Compose.
                if ((this._NextMoveP1 == null))
                {
                    // The name string matches both the property name and the name of every
                    // transition this trigger is paired with.
                    this._NextMoveP1 = new Invert.StateMachine.StateMachineTrigger(this, "NextMoveP1");
                }
                return this._NextMoveP1;
            }
            // A replacement assigned before Compose is the one registered on the states. One
            // assigned afterwards leaves the pairings already made with the old instance.
            set
            {
                this._NextMoveP1 = value;
            }
        }
        
        /// <summary>
        /// Shared trigger whose transitions lead to P2MoveDelay. It is registered on the same three
        /// states as NextMoveP1: MatchTurnShift, MatchBlocking and MatchIntro.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger NextMoveP2
        {
            get
            {
                if ((this._NextMoveP2 == null))
                {
                    this._NextMoveP2 = new Invert.StateMachine.StateMachineTrigger(this, "NextMoveP2");
                }
                return this._NextMoveP2;
            }
            set
            {
                this._NextMoveP2 = value;
            }
        }
        
        /// <summary>
        /// Registered on P1MoveDelay, P2MoveDelay and MatchShortcircuit. All three pairings lead to
        /// PlayMoveDone.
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
        /// Registered on PlayMoveDone, MatchWinline and MatchRefreshBoard. All three lead to
        /// MatchTurnShift.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger TurnShift
        {
            get
            {
                if ((this._TurnShift == null))
                {
                    this._TurnShift = new Invert.StateMachine.StateMachineTrigger(this, "TurnShift");
                }
                return this._TurnShift;
            }
            set
            {
                this._TurnShift = value;
            }
        }
        
        /// <summary>
        /// Registered only on PlayMoveDone, leading to MatchWinline.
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
        /// Registered on MatchWalkover, PlayerGaveUp and MatchWinline. Each leads to MatchMatchwin.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Matchwin
        {
            get
            {
                if ((this._Matchwin == null))
                {
                    this._Matchwin = new Invert.StateMachine.StateMachineTrigger(this, "Matchwin");
                }
                return this._Matchwin;
            }
            set
            {
                this._Matchwin = value;
            }
        }
        
        /// <summary>
        /// Registered only on MatchSetupShortcircuit, leading to MatchShortcircuit.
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
        
        public virtual Invert.StateMachine.StateMachineTrigger DelayOver
        {
            get
            {
                if ((this._DelayOver == null))
                {
                    this._DelayOver = new Invert.StateMachine.StateMachineTrigger(this, "DelayOver");
                }
                return this._DelayOver;
            }
            set
            {
                this._DelayOver = value;
            }
        }
        
        /// <summary>
        /// Registered only on MatchSetupShortcircuit, leading to MatchWalkover.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Walkover
        {
            get
            {
                if ((this._Walkover == null))
                {
                    this._Walkover = new Invert.StateMachine.StateMachineTrigger(this, "Walkover");
                }
                return this._Walkover;
            }
            set
            {
                this._Walkover = value;
            }
        }
        
        /// <summary>
        /// Registered only on PlayMoveDone, leading to MatchRefreshBoard.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger RefreshBoard
        {
            get
            {
                if ((this._RefreshBoard == null))
                {
                    this._RefreshBoard = new Invert.StateMachine.StateMachineTrigger(this, "RefreshBoard");
                }
                return this._RefreshBoard;
            }
            set
            {
                this._RefreshBoard = value;
            }
        }
        
        /// <summary>
        /// Registered on P1MoveDelay and P2MoveDelay, both leading to MatchBlocking.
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
        /// Registered on P1MoveDelay, P2MoveDelay and MatchIntro. All lead to PlayerGaveUp.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger GaveUp
        {
            get
            {
                if ((this._GaveUp == null))
                {
                    this._GaveUp = new Invert.StateMachine.StateMachineTrigger(this, "GaveUp");
                }
                return this._GaveUp;
            }
            set
            {
                this._GaveUp = value;
            }
        }
        
        /// <summary>
        /// Registered only on MatchSetup, leading to MatchIntro.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Matchintro
        {
            get
            {
                if ((this._Matchintro == null))
                {
                    this._Matchintro = new Invert.StateMachine.StateMachineTrigger(this, "Matchintro");
                }
                return this._Matchintro;
            }
            set
            {
                this._Matchintro = value;
            }
        }
        
        /// <summary>
        /// Registered only on MatchMatchwin. Its transition returns to MatchIdle, which closes the
        /// loop back to the start state.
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
        /// Registered only on MatchIdle, leading to MatchSetup. Do not confuse this trigger with
        /// MatchIdle.Setup, which is the state's transition member of the same name.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Setup
        {
            get
            {
                if ((this._Setup == null))
                {
                    this._Setup = new Invert.StateMachine.StateMachineTrigger(this, "Setup");
                }
                return this._Setup;
            }
            set
            {
                this._Setup = value;
            }
        }
        
        /// <summary>
        /// Registered on P1MoveDelay, P2MoveDelay and MatchBlocking. All lead to
        /// MatchSetupShortcircuit.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger SetupShortcircuit
        {
            get
            {
                if ((this._SetupShortcircuit == null))
                {
                    this._SetupShortcircuit = new Invert.StateMachine.StateMachineTrigger(this, "SetupShortcircuit");
                }
                return this._SetupShortcircuit;
            }
            set
            {
                this._SetupShortcircuit = value;
            }
        }
        
        /// <summary>
        /// Start state. Its only exit is Setup to MatchSetup, and the only way back into it is the
        /// Idle transition from MatchMatchwin.
        /// </summary>
        public virtual MatchIdle MatchIdle
        {
            get
            {
                // Same lazy pattern as the triggers. The instance that exists when Compose runs is
                // the one wired into the graph and returned by StartState.
                if ((this._MatchIdle == null))
                {
                    this._MatchIdle = new MatchIdle();
                }
                return this._MatchIdle;
            }
            // A replacement should be set before Compose runs. Otherwise the transitions already
            // built still target the earlier instance, while StartState returns the new, unwired
            // one.
            set
            {
                this._MatchIdle = value;
            }
        }
        
        /// <summary>
        /// Entered through NextMoveP1 from MatchTurnShift, MatchBlocking or MatchIntro. It has four
        /// exits: MoveDone, Blocking, GaveUp and SetupShortcircuit.
        /// </summary>
        public virtual P1MoveDelay P1MoveDelay
        {
            get
            {
                if ((this._P1MoveDelay == null))
                {
                    this._P1MoveDelay = new P1MoveDelay();
                }
                return this._P1MoveDelay;
            }
            set
            {
                this._P1MoveDelay = value;
            }
        }
        
        /// <summary>
        /// Entered through TurnShift from PlayMoveDone, MatchWinline or MatchRefreshBoard. It only
        /// leaves toward P1MoveDelay or P2MoveDelay.
        /// </summary>
        public virtual MatchTurnShift MatchTurnShift
        {
            get
            {
                if ((this._MatchTurnShift == null))
                {
                    this._MatchTurnShift = new MatchTurnShift();
                }
                return this._MatchTurnShift;
            }
            set
            {
                this._MatchTurnShift = value;
            }
        }
        
        /// <summary>
        /// Reached only from MatchSetupShortcircuit. Its single exit, MoveDone, rejoins the normal
        /// path at PlayMoveDone.
        /// </summary>
        public virtual MatchShortcircuit MatchShortcircuit
        {
            get
            {
                if ((this._MatchShortcircuit == null))
                {
                    this._MatchShortcircuit = new MatchShortcircuit();
                }
                return this._MatchShortcircuit;
            }
            set
            {
                this._MatchShortcircuit = value;
            }
        }
        
        /// <summary>
        /// Reached only from MatchSetupShortcircuit. Its single exit is Matchwin.
        /// </summary>
        public virtual MatchWalkover MatchWalkover
        {
            get
            {
                if ((this._MatchWalkover == null))
                {
                    this._MatchWalkover = new MatchWalkover();
                }
                return this._MatchWalkover;
            }
            set
            {
                this._MatchWalkover = value;
            }
        }
        
        /// <summary>
        /// Entered through GaveUp from either move-delay state or from MatchIntro. Its single exit
        /// is Matchwin.
        /// </summary>
        public virtual PlayerGaveUp PlayerGaveUp
        {
            get
            {
                if ((this._PlayerGaveUp == null))
                {
                    this._PlayerGaveUp = new PlayerGaveUp();
                }
                return this._PlayerGaveUp;
            }
            set
            {
                this._PlayerGaveUp = value;
            }
        }
        
        /// <summary>
        /// Wired exactly like P1MoveDelay, with the same four exits to the same targets. The states
        /// entered only through NextMoveP2 rather than NextMoveP1.
        /// </summary>
        public virtual P2MoveDelay P2MoveDelay
        {
            get
            {
                if ((this._P2MoveDelay == null))
                {
                    this._P2MoveDelay = new P2MoveDelay();
                }
                return this._P2MoveDelay;
            }
            set
            {
                this._P2MoveDelay = value;
            }
        }
        
        /// <summary>
        /// Entered through Blocking from either move-delay state. It exits to P1MoveDelay, to
        /// P2MoveDelay or to MatchSetupShortcircuit.
        /// </summary>
        public virtual MatchBlocking MatchBlocking
        {
            get
            {
                if ((this._MatchBlocking == null))
                {
                    this._MatchBlocking = new MatchBlocking();
                }
                return this._MatchBlocking;
            }
            set
            {
                this._MatchBlocking = value;
            }
        }
        
        /// <summary>
        /// Reached only from PlayMoveDone. It exits either to MatchMatchwin or back to
        /// MatchTurnShift.
        /// </summary>
        public virtual MatchWinline MatchWinline
        {
            get
            {
                if ((this._MatchWinline == null))
                {
                    this._MatchWinline = new MatchWinline();
                }
                return this._MatchWinline;
            }
            set
            {
                this._MatchWinline = value;
            }
        }
        
        /// <summary>
        /// Entered from MatchWalkover, PlayerGaveUp or MatchWinline. Its only exit is Idle back to
        /// MatchIdle.
        /// </summary>
        public virtual MatchMatchwin MatchMatchwin
        {
            get
            {
                if ((this._MatchMatchwin == null))
                {
                    this._MatchMatchwin = new MatchMatchwin();
                }
                return this._MatchMatchwin;
            }
            set
            {
                this._MatchMatchwin = value;
            }
        }
        
        /// <summary>
        /// Entered through MoveDone from P1MoveDelay, P2MoveDelay or MatchShortcircuit. It branches
        /// three ways: TurnShift, Winline or RefreshBoard.
        /// </summary>
        public virtual PlayMoveDone PlayMoveDone
        {
            get
            {
                if ((this._PlayMoveDone == null))
                {
                    this._PlayMoveDone = new PlayMoveDone();
                }
                return this._PlayMoveDone;
            }
            set
            {
                this._PlayMoveDone = value;
            }
        }
        
        /// <summary>
        /// Reached only from PlayMoveDone. Its only exit is TurnShift, so it rejoins the path
        /// PlayMoveDone would take directly.
        /// </summary>
        public virtual MatchRefreshBoard MatchRefreshBoard
        {
            get
            {
                if ((this._MatchRefreshBoard == null))
                {
                    this._MatchRefreshBoard = new MatchRefreshBoard();
                }
                return this._MatchRefreshBoard;
            }
            set
            {
                this._MatchRefreshBoard = value;
            }
        }
        
        /// <summary>
        /// Reached only from MatchSetup. It exits to either move-delay state or to PlayerGaveUp.
        /// </summary>
        public virtual MatchIntro MatchIntro
        {
            get
            {
                if ((this._MatchIntro == null))
                {
                    this._MatchIntro = new MatchIntro();
                }
                return this._MatchIntro;
            }
            set
            {
                this._MatchIntro = value;
            }
        }
        
        /// <summary>
        /// Reached only from MatchIdle. Its single exit, Matchintro, leads to MatchIntro.
        /// </summary>
        public virtual MatchSetup MatchSetup
        {
            get
            {
                if ((this._MatchSetup == null))
                {
                    this._MatchSetup = new MatchSetup();
                }
                return this._MatchSetup;
            }
            set
            {
                this._MatchSetup = value;
            }
        }
        
        /// <summary>
        /// Entered through SetupShortcircuit from either move-delay state or from MatchBlocking. It
        /// exits through Shortcircuit or Walkover.
        /// </summary>
        public virtual MatchSetupShortcircuit MatchSetupShortcircuit
        {
            get
            {
                if ((this._MatchSetupShortcircuit == null))
                {
                    this._MatchSetupShortcircuit = new MatchSetupShortcircuit();
                }
                return this._MatchSetupShortcircuit;
            }
            set
            {
                this._MatchSetupShortcircuit = value;
            }
        }
        
        /// <summary>
        /// Builds the whole transition graph into this machine's Transitions list and the caller's
        /// states list, one block per state. Each call creates new transition objects and appends
        /// again, so a second call on the same instance adds a duplicate entry for every state and
        /// transition. Example path: MatchIdle, Setup, MatchSetup, Matchintro, MatchIntro,
        /// NextMoveP1, P1MoveDelay, MoveDone, PlayMoveDone, TurnShift, MatchTurnShift, NextMoveP2,
        /// P2MoveDelay.
        /// </summary>
        public override void Compose(System.Collections.Generic.List<Invert.StateMachine.State> states)
        {
            // The base composition runs before any state of this machine is appended, so anything
            // it adds to states comes first.
            base.Compose(states);
            // MatchIdle.Setup is the state's transition member; this.Setup, used two lines below,
            // is the shared trigger paired with it.
            this.MatchIdle.Setup = new Invert.StateMachine.StateTransition("Setup", this.MatchIdle, this.MatchSetup);
            // Each transition is stored twice: on its source state and in the machine-wide
            // Transitions list. AddTrigger then pairs the shared trigger with it for this state
            // only.
            this.Transitions.Add(this.MatchIdle.Setup);
            this.MatchIdle.AddTrigger(this.Setup, this.MatchIdle.Setup);
            // Every block points the state back at this machine before appending it to states.
            this.MatchIdle.StateMachine = this;
            // States are appended in wiring order, not flow order. MatchIdle comes first and
            // MatchSetupShortcircuit last.
            states.Add(this.MatchIdle);
            // PlayMoveDone is not yet in states at this point. Its getter creates it here, and
            // that same instance is appended later in this method, so forward references resolve
            // without ordering the blocks by flow.
            this.P1MoveDelay.MoveDone = new Invert.StateMachine.StateTransition("MoveDone", this.P1MoveDelay, this.PlayMoveDone);
            this.Transitions.Add(this.P1MoveDelay.MoveDone);
            this.P1MoveDelay.Blocking = new Invert.StateMachine.StateTransition("Blocking", this.P1MoveDelay, this.MatchBlocking);
            this.Transitions.Add(this.P1MoveDelay.Blocking);
            this.P1MoveDelay.GaveUp = new Invert.StateMachine.StateTransition("GaveUp", this.P1MoveDelay, this.PlayerGaveUp);
            this.Transitions.Add(this.P1MoveDelay.GaveUp);
            // Both move-delay states and MatchBlocking share the single MatchSetupShortcircuit
            // instance as this target.
            this.P1MoveDelay.SetupShortcircuit = new Invert.StateMachine.StateTransition("SetupShortcircuit", this.P1MoveDelay, this.MatchSetupShortcircuit);
            this.Transitions.Add(this.P1MoveDelay.SetupShortcircuit);
            // The four AddTrigger calls give P1MoveDelay four shared triggers, each mapped to the
            // transition just built for it.
            this.P1MoveDelay.AddTrigger(this.MoveDone, this.P1MoveDelay.MoveDone);
            this.P1MoveDelay.AddTrigger(this.Blocking, this.P1MoveDelay.Blocking);
            this.P1MoveDelay.AddTrigger(this.GaveUp, this.P1MoveDelay.GaveUp);
            this.P1MoveDelay.AddTrigger(this.SetupShortcircuit, this.P1MoveDelay.SetupShortcircuit);
            this.P1MoveDelay.StateMachine = this;
            states.Add(this.P1MoveDelay);
            // MatchTurnShift chooses between the two move-delay states through two triggers.
            this.MatchTurnShift.NextMoveP1 = new Invert.StateMachine.StateTransition("NextMoveP1", this.MatchTurnShift, this.P1MoveDelay);
            this.Transitions.Add(this.MatchTurnShift.NextMoveP1);
            this.MatchTurnShift.NextMoveP2 = new Invert.StateMachine.StateTransition("NextMoveP2", this.MatchTurnShift, this.P2MoveDelay);
            this.Transitions.Add(this.MatchTurnShift.NextMoveP2);
            this.MatchTurnShift.AddTrigger(this.NextMoveP1, this.MatchTurnShift.NextMoveP1);
            this.MatchTurnShift.AddTrigger(this.NextMoveP2, this.MatchTurnShift.NextMoveP2);
            this.MatchTurnShift.StateMachine = this;
            states.Add(this.MatchTurnShift);
            // MatchShortcircuit has one outgoing transition, so only MoveDone is registered on it.
            this.MatchShortcircuit.MoveDone = new Invert.StateMachine.StateTransition("MoveDone", this.MatchShortcircuit, this.PlayMoveDone);
            this.Transitions.Add(this.MatchShortcircuit.MoveDone);
            this.MatchShortcircuit.AddTrigger(this.MoveDone, this.MatchShortcircuit.MoveDone);
            this.MatchShortcircuit.StateMachine = this;
            states.Add(this.MatchShortcircuit);
            // MatchWalkover and PlayerGaveUp both end the match path through Matchwin into the
            // same MatchMatchwin instance.
            this.MatchWalkover.Matchwin = new Invert.StateMachine.StateTransition("Matchwin", this.MatchWalkover, this.MatchMatchwin);
            this.Transitions.Add(this.MatchWalkover.Matchwin);
            this.MatchWalkover.AddTrigger(this.Matchwin, this.MatchWalkover.Matchwin);
            this.MatchWalkover.StateMachine = this;
            states.Add(this.MatchWalkover);
            this.PlayerGaveUp.Matchwin = new Invert.StateMachine.StateTransition("Matchwin", this.PlayerGaveUp, this.MatchMatchwin);
            this.Transitions.Add(this.PlayerGaveUp.Matchwin);
            this.PlayerGaveUp.AddTrigger(this.Matchwin, this.PlayerGaveUp.Matchwin);
            this.PlayerGaveUp.StateMachine = this;
            states.Add(this.PlayerGaveUp);
            // Identical in shape to the P1MoveDelay block, reusing the same four trigger
            // instances.
            this.P2MoveDelay.MoveDone = new Invert.StateMachine.StateTransition("MoveDone", this.P2MoveDelay, this.PlayMoveDone);
            this.Transitions.Add(this.P2MoveDelay.MoveDone);
            this.P2MoveDelay.Blocking = new Invert.StateMachine.StateTransition("Blocking", this.P2MoveDelay, this.MatchBlocking);
            this.Transitions.Add(this.P2MoveDelay.Blocking);
            this.P2MoveDelay.GaveUp = new Invert.StateMachine.StateTransition("GaveUp", this.P2MoveDelay, this.PlayerGaveUp);
            this.Transitions.Add(this.P2MoveDelay.GaveUp);
            this.P2MoveDelay.SetupShortcircuit = new Invert.StateMachine.StateTransition("SetupShortcircuit", this.P2MoveDelay, this.MatchSetupShortcircuit);
            this.Transitions.Add(this.P2MoveDelay.SetupShortcircuit);
            this.P2MoveDelay.AddTrigger(this.MoveDone, this.P2MoveDelay.MoveDone);
            this.P2MoveDelay.AddTrigger(this.Blocking, this.P2MoveDelay.Blocking);
            this.P2MoveDelay.AddTrigger(this.GaveUp, this.P2MoveDelay.GaveUp);
            this.P2MoveDelay.AddTrigger(this.SetupShortcircuit, this.P2MoveDelay.SetupShortcircuit);
            this.P2MoveDelay.StateMachine = this;
            states.Add(this.P2MoveDelay);
            // MatchBlocking can hand the turn to either delay state or divert to
            // MatchSetupShortcircuit.
            this.MatchBlocking.NextMoveP1 = new Invert.StateMachine.StateTransition("NextMoveP1", this.MatchBlocking, this.P1MoveDelay);
            this.Transitions.Add(this.MatchBlocking.NextMoveP1);
            this.MatchBlocking.NextMoveP2 = new Invert.StateMachine.StateTransition("NextMoveP2", this.MatchBlocking, this.P2MoveDelay);
            this.Transitions.Add(this.MatchBlocking.NextMoveP2);
            this.MatchBlocking.SetupShortcircuit = new Invert.StateMachine.StateTransition("SetupShortcircuit", this.MatchBlocking, this.MatchSetupShortcircuit);
            this.Transitions.Add(this.MatchBlocking.SetupShortcircuit);
            this.MatchBlocking.AddTrigger(this.NextMoveP1, this.MatchBlocking.NextMoveP1);
            this.MatchBlocking.AddTrigger(this.NextMoveP2, this.MatchBlocking.NextMoveP2);
            this.MatchBlocking.AddTrigger(this.SetupShortcircuit, this.MatchBlocking.SetupShortcircuit);
            this.MatchBlocking.StateMachine = this;
            states.Add(this.MatchBlocking);
            // MatchWinline has two exits. Matchwin ends at MatchMatchwin, while TurnShift
            // continues play through MatchTurnShift.
            this.MatchWinline.Matchwin = new Invert.StateMachine.StateTransition("Matchwin", this.MatchWinline, this.MatchMatchwin);
            this.Transitions.Add(this.MatchWinline.Matchwin);
            this.MatchWinline.TurnShift = new Invert.StateMachine.StateTransition("TurnShift", this.MatchWinline, this.MatchTurnShift);
            this.Transitions.Add(this.MatchWinline.TurnShift);
            this.MatchWinline.AddTrigger(this.Matchwin, this.MatchWinline.Matchwin);
            this.MatchWinline.AddTrigger(this.TurnShift, this.MatchWinline.TurnShift);
            this.MatchWinline.StateMachine = this;
            states.Add(this.MatchWinline);
            // This is the only transition into MatchIdle, the start state, so every finished path
            // returns there.
            this.MatchMatchwin.Idle = new Invert.StateMachine.StateTransition("Idle", this.MatchMatchwin, this.MatchIdle);
            this.Transitions.Add(this.MatchMatchwin.Idle);
            this.MatchMatchwin.AddTrigger(this.Idle, this.MatchMatchwin.Idle);
            this.MatchMatchwin.StateMachine = this;
            states.Add(this.MatchMatchwin);
            // PlayMoveDone has three exits. For example, Winline then Matchwin then Idle runs
            // PlayMoveDone, MatchWinline, MatchMatchwin and MatchIdle.
            this.PlayMoveDone.TurnShift = new Invert.StateMachine.StateTransition("TurnShift", this.PlayMoveDone, this.MatchTurnShift);
            this.Transitions.Add(this.PlayMoveDone.TurnShift);
            this.PlayMoveDone.Winline = new Invert.StateMachine.StateTransition("Winline", this.PlayMoveDone, this.MatchWinline);
            this.Transitions.Add(this.PlayMoveDone.Winline);
            this.PlayMoveDone.RefreshBoard = new Invert.StateMachine.StateTransition("RefreshBoard", this.PlayMoveDone, this.MatchRefreshBoard);
            this.Transitions.Add(this.PlayMoveDone.RefreshBoard);
            this.PlayMoveDone.AddTrigger(this.TurnShift, this.PlayMoveDone.TurnShift);
            this.PlayMoveDone.AddTrigger(this.Winline, this.PlayMoveDone.Winline);
            this.PlayMoveDone.AddTrigger(this.RefreshBoard, this.PlayMoveDone.RefreshBoard);
            this.PlayMoveDone.StateMachine = this;
            states.Add(this.PlayMoveDone);
            // MatchRefreshBoard's sole transition returns to MatchTurnShift.
            this.MatchRefreshBoard.TurnShift = new Invert.StateMachine.StateTransition("TurnShift", this.MatchRefreshBoard, this.MatchTurnShift);
            this.Transitions.Add(this.MatchRefreshBoard.TurnShift);
            this.MatchRefreshBoard.AddTrigger(this.TurnShift, this.MatchRefreshBoard.TurnShift);
            this.MatchRefreshBoard.StateMachine = this;
            states.Add(this.MatchRefreshBoard);
            // MatchIntro is the first point where a move-delay state or PlayerGaveUp can be
            // reached.
            this.MatchIntro.NextMoveP1 = new Invert.StateMachine.StateTransition("NextMoveP1", this.MatchIntro, this.P1MoveDelay);
            this.Transitions.Add(this.MatchIntro.NextMoveP1);
            this.MatchIntro.NextMoveP2 = new Invert.StateMachine.StateTransition("NextMoveP2", this.MatchIntro, this.P2MoveDelay);
            this.Transitions.Add(this.MatchIntro.NextMoveP2);
            this.MatchIntro.GaveUp = new Invert.StateMachine.StateTransition("GaveUp", this.MatchIntro, this.PlayerGaveUp);
            this.Transitions.Add(this.MatchIntro.GaveUp);
            this.MatchIntro.AddTrigger(this.NextMoveP1, this.MatchIntro.NextMoveP1);
            this.MatchIntro.AddTrigger(this.NextMoveP2, this.MatchIntro.NextMoveP2);
            this.MatchIntro.AddTrigger(this.GaveUp, this.MatchIntro.GaveUp);
            this.MatchIntro.StateMachine = this;
            states.Add(this.MatchIntro);
            // MatchSetup has one exit, to MatchIntro.
            this.MatchSetup.Matchintro = new Invert.StateMachine.StateTransition("Matchintro", this.MatchSetup, this.MatchIntro);
            this.Transitions.Add(this.MatchSetup.Matchintro);
            this.MatchSetup.AddTrigger(this.Matchintro, this.MatchSetup.Matchintro);
            this.MatchSetup.StateMachine = this;
            states.Add(this.MatchSetup);
            // MatchSetupShortcircuit splits into two outcomes. MatchShortcircuit rejoins play at
            // PlayMoveDone, while MatchWalkover heads to MatchMatchwin.
            this.MatchSetupShortcircuit.Shortcircuit = new Invert.StateMachine.StateTransition("Shortcircuit", this.MatchSetupShortcircuit, this.MatchShortcircuit);
            this.Transitions.Add(this.MatchSetupShortcircuit.Shortcircuit);
            this.MatchSetupShortcircuit.Walkover = new Invert.StateMachine.StateTransition("Walkover", this.MatchSetupShortcircuit, this.MatchWalkover);
            this.Transitions.Add(this.MatchSetupShortcircuit.Walkover);
            this.MatchSetupShortcircuit.AddTrigger(this.Shortcircuit, this.MatchSetupShortcircuit.Shortcircuit);
            this.MatchSetupShortcircuit.AddTrigger(this.Walkover, this.MatchSetupShortcircuit.Walkover);
            this.MatchSetupShortcircuit.StateMachine = this;
            states.Add(this.MatchSetupShortcircuit);
        }
    }
}
