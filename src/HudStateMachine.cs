/*
 * Builds the HUD state machine, which cycles through a setup phase, a move loop and a hide phase.
 * Its properties create triggers and states lazily and cache them, so StartState and Compose read
 * the same instances. Compose builds each state's named transitions, records them in Transitions,
 * binds shared triggers to them, sets each state's machine reference and appends the state to the
 * given list. HudMove has five exits. Four lead to states that return to it through NextMove, and
 * three of those can instead go on to HudWinline. HudHide leads back to HudSetup, so no transition
 * built here returns to HudIdle.
 */
using System.Collections.Generic;
using Invert.StateMachine;
using uFrame.MVVM;

namespace BlockingFiveNamespace
{
    /// <summary>
    /// The graph is fixed in Compose. Reassigning a trigger or state through its virtual property
    /// only affects the graph if it is done before Compose reads that property.
    /// </summary>
    public class HudStateMachine : Invert.StateMachine.StateMachine
    {
        /// <summary>
        /// Backing fields for the eight triggers, null until first read. NextMove is the most
        /// shared: it is bound on six states, each time to that state's own transition into
        /// HudMove.
        /// </summary>
        private StateMachineTrigger _Setup;
        private StateMachineTrigger _NextMove;
        private StateMachineTrigger _Winline;
        private StateMachineTrigger _Blocking;
        private StateMachineTrigger _Shortcircuit;
        private StateMachineTrigger _Hide;
        private StateMachineTrigger _MoveDone;
        private StateMachineTrigger _Collecting;
        
        /// <summary>
        /// Backing fields for the nine states, created on first read of their properties.
        /// </summary>
        private HudIdle _HudIdle;
        private HudSetup _HudSetup;
        private HudHide _HudHide;
        private HudMove _HudMove;
        private HudShortcircuit _HudShortcircuit;
        private HudBlocking _HudBlocking;
        private HudWinline _HudWinline;
        private HudMoveDone _HudMoveDone;
        private HudCollecting _HudCollecting;
        /// <summary>
        /// Passes the view model and property name to the base constructor; no trigger or state is
        /// built here.
        /// </summary>
        public HudStateMachine(ViewModel vm, string propertyName) : base(vm, propertyName)
        {
        }

        /// <summary>
        /// Builds the machine with no view model; as with the other constructor, everything else is
        /// created lazily.
        /// </summary>
        public HudStateMachine() : base(null, string.Empty)
        {
        }
        
      	/// <summary>
      	/// Returns the lazy HudIdle instance that Compose wires. No transition built in Compose
      	/// targets it, so leaving it through Setup does not lead back.
      	/// </summary>
      	public override Invert.StateMachine.State StartState
        {
            get
            {
                return HudIdle;
            }
            
        }
        /// <summary>
        /// Bound on HudIdle and HudHide, both into HudSetup. Like every trigger property, it
        /// creates and caches its trigger on first read, and assigning null forces a new one.
        /// </summary>
        public virtual StateMachineTrigger Setup
        {
            get
            {
                if (this._Setup == null)
                {
                	this._Setup = new StateMachineTrigger(this, "Setup");
                }
                return this._Setup;
            }
            set
            {
                this._Setup = value;
            }
        }
        /// <summary>
        /// See the backing field: this one trigger drives every return to HudMove.
        /// </summary>
        public virtual StateMachineTrigger NextMove
        {
            get
            {
                if (this._NextMove == null)
                {
                	this._NextMove = new StateMachineTrigger(this, "NextMove");
                }
                return this._NextMove;
            }
            set
            {
                this._NextMove = value;
            }
        }
        /// <summary>
        /// Bound on HudShortcircuit, HudMoveDone and HudCollecting, but not on HudBlocking, whose
        /// only exit is NextMove.
        /// </summary>
        public virtual StateMachineTrigger Winline
        {
            get
            {
                if (this._Winline == null)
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
        /// Blocking, Shortcircuit, MoveDone and Collecting are each bound only on HudMove.
        /// </summary>
        public virtual StateMachineTrigger Blocking
        {
            get
            {
                if (this._Blocking == null)
                {
                	this._Blocking = new StateMachineTrigger(this, "Blocking");
                }
                return this._Blocking;
            }
            set
            {
                this._Blocking = value;
            }
        }
        public virtual StateMachineTrigger Shortcircuit
        {
            get
            {
                if (this._Shortcircuit == null)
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
        /// <summary>
        /// Bound on HudMove and HudWinline, both leading to HudHide.
        /// </summary>
        public virtual StateMachineTrigger Hide
        {
            get
            {
                if (this._Hide == null)
                {
                	this._Hide = new StateMachineTrigger(this, "Hide");
                }
                return this._Hide;
            }
            set
            {
                this._Hide = value;
            }
        }
        public virtual StateMachineTrigger MoveDone
        {
            get
            {
                if (this._MoveDone == null)
                {
                	this._MoveDone = new StateMachineTrigger(this, "MoveDone");
                }
                return this._MoveDone;
            }
            set
            {
                this._MoveDone = value;
            }
        }
        public virtual StateMachineTrigger Collecting
        {
            get
            {
                if (this._Collecting == null)
                {
                	this._Collecting = new StateMachineTrigger(this, "Collecting");
                }
                return this._Collecting;
            }
            set
            {
                this._Collecting = value;
            }
        }
        /// <summary>
        /// State properties follow the trigger pattern, each using a parameterless constructor.
        /// Compose, not the constructor, sets each state's StateMachine reference.
        /// </summary>
        public virtual HudIdle HudIdle
        {
            get
            {
                if (this._HudIdle == null)
                {
                	this._HudIdle = new HudIdle();
                }
                return this._HudIdle;
            }
            set
            {
                this._HudIdle = value;
            }
        }
        public virtual HudSetup HudSetup
        {
            get
            {
                if (this._HudSetup == null)
                {
                	this._HudSetup = new HudSetup();
                }
                return this._HudSetup;
            }
            set
            {
                this._HudSetup = value;
            }
        }
        /// <summary>
        /// HudHide's only exit is Setup, which restarts the cycle at HudSetup rather than HudIdle.
        /// </summary>
        public virtual HudHide HudHide
        {
            get
            {
                if (this._HudHide == null)
                {
                	this._HudHide = new HudHide();
                }
                return this._HudHide;
            }
            set
            {
                this._HudHide = value;
            }
        }
        /// <summary>
        /// HudMove is the only state with more than two exits; every other state except HudIdle and
        /// HudHide can return to it through NextMove.
        /// </summary>
        public virtual HudMove HudMove
        {
            get
            {
                if (this._HudMove == null)
                {
                	this._HudMove = new HudMove();
                }
                return this._HudMove;
            }
            set
            {
                this._HudMove = value;
            }
        }
        public virtual HudShortcircuit HudShortcircuit
        {
            get
            {
                if (this._HudShortcircuit == null)
                {
                	this._HudShortcircuit = new HudShortcircuit();
                }
                return this._HudShortcircuit;
            }
            set
            {
                this._HudShortcircuit = value;
            }
        }
        /// <summary>
        /// HudBlocking has a single exit, NextMove, so it cannot reach HudWinline directly.
        /// </summary>
        public virtual HudBlocking HudBlocking
        {
            get
            {
                if (this._HudBlocking == null)
                {
                	this._HudBlocking = new HudBlocking();
                }
                return this._HudBlocking;
            }
            set
            {
                this._HudBlocking = value;
            }
        }
        /// <summary>
        /// HudWinline either loops back to HudMove or goes to HudHide.
        /// </summary>
        public virtual HudWinline HudWinline
        {
            get
            {
                if (this._HudWinline == null)
                {
                	this._HudWinline = new HudWinline();
                }
                return this._HudWinline;
            }
            set
            {
                this._HudWinline = value;
            }
        }
        public virtual HudMoveDone HudMoveDone
        {
            get
            {
                if (this._HudMoveDone == null)
                {
                	this._HudMoveDone = new HudMoveDone();
                }
                return this._HudMoveDone;
            }
            set
            {
                this._HudMoveDone = value;
            }
        }
        public virtual HudCollecting HudCollecting
        {
            get
            {
                if (this._HudCollecting == null)
                {
                	this._HudCollecting = new HudCollecting();
                }
                return this._HudCollecting;
            }
            set
            {
                this._HudCollecting = value;
            }
        }
        
        /// <summary>
        /// Calls the base first, then wires the states and appends each after its transitions and
        /// triggers are set. The list ends as HudIdle, HudSetup, HudHide, HudMove, HudShortcircuit,
        /// HudBlocking, HudWinline, HudMoveDone, HudCollecting. Traced example: HudIdle goes by
        /// Setup to HudSetup, by NextMove to HudMove, by MoveDone to HudMoveDone, by Winline to
        /// HudWinline, by Hide to HudHide, and by Setup back to HudSetup.
        /// </summary>
        public override void Compose(List<State> states)
                {
                    base.Compose(states);
                    // HudIdle's single transition; its name matches the Setup trigger bound to it
                    // just below.
                    HudIdle.Setup = new StateTransition("Setup",HudIdle, HudSetup);
                    Transitions.Add(HudIdle.Setup);
                	HudIdle.AddTrigger(Setup, HudIdle.Setup);
        
                    HudIdle.StateMachine = this;
                    states.Add(HudIdle);
                    HudSetup.NextMove = new StateTransition("NextMove",HudSetup, HudMove);
                    Transitions.Add(HudSetup.NextMove);
                	HudSetup.AddTrigger(NextMove, HudSetup.NextMove);
        
                    HudSetup.StateMachine = this;
                    states.Add(HudSetup);
                    HudHide.Setup = new StateTransition("Setup",HudHide, HudSetup);
                    Transitions.Add(HudHide.Setup);
                	HudHide.AddTrigger(Setup, HudHide.Setup);
        
                    HudHide.StateMachine = this;
                    states.Add(HudHide);
                    // All five HudMove transitions are built before any AddTrigger call, so each
                    // call receives an existing transition.
                    HudMove.Blocking = new StateTransition("Blocking",HudMove, HudBlocking);
                    Transitions.Add(HudMove.Blocking);
                    HudMove.Shortcircuit = new StateTransition("Shortcircuit",HudMove, HudShortcircuit);
                    Transitions.Add(HudMove.Shortcircuit);
                    HudMove.MoveDone = new StateTransition("MoveDone",HudMove, HudMoveDone);
                    Transitions.Add(HudMove.MoveDone);
                    HudMove.Collecting = new StateTransition("Collecting",HudMove, HudCollecting);
                    Transitions.Add(HudMove.Collecting);
                    // Hide from HudMove goes straight to HudHide without passing HudWinline.
                    HudMove.Hide = new StateTransition("Hide",HudMove, HudHide);
                    Transitions.Add(HudMove.Hide);
                	HudMove.AddTrigger(Blocking, HudMove.Blocking);
                	HudMove.AddTrigger(Shortcircuit, HudMove.Shortcircuit);
                	HudMove.AddTrigger(MoveDone, HudMove.MoveDone);
                	HudMove.AddTrigger(Collecting, HudMove.Collecting);
                	HudMove.AddTrigger(Hide, HudMove.Hide);
        
                    HudMove.StateMachine = this;
                    states.Add(HudMove);
                    // HudShortcircuit either continues the move loop or moves on to HudWinline.
                    HudShortcircuit.NextMove = new StateTransition("NextMove",HudShortcircuit, HudMove);
                    Transitions.Add(HudShortcircuit.NextMove);
                    HudShortcircuit.Winline = new StateTransition("Winline",HudShortcircuit, HudWinline);
                    Transitions.Add(HudShortcircuit.Winline);
                	HudShortcircuit.AddTrigger(NextMove, HudShortcircuit.NextMove);
                	HudShortcircuit.AddTrigger(Winline, HudShortcircuit.Winline);
        
                    HudShortcircuit.StateMachine = this;
                    states.Add(HudShortcircuit);
                    // HudBlocking only returns to HudMove.
                    HudBlocking.NextMove = new StateTransition("NextMove",HudBlocking, HudMove);
                    Transitions.Add(HudBlocking.NextMove);
                	HudBlocking.AddTrigger(NextMove, HudBlocking.NextMove);
        
                    HudBlocking.StateMachine = this;
                    states.Add(HudBlocking);
                    HudWinline.NextMove = new StateTransition("NextMove",HudWinline, HudMove);
                    Transitions.Add(HudWinline.NextMove);
                    HudWinline.Hide = new StateTransition("Hide",HudWinline, HudHide);
                    Transitions.Add(HudWinline.Hide);
                	HudWinline.AddTrigger(NextMove, HudWinline.NextMove);
                	HudWinline.AddTrigger(Hide, HudWinline.Hide);
        
                    HudWinline.StateMachine = this;
                    states.Add(HudWinline);
                    // HudMoveDone and HudCollecting are wired the same way as HudShortcircuit:
                    // NextMove back to HudMove, Winline on to HudWinline.
                    HudMoveDone.NextMove = new StateTransition("NextMove",HudMoveDone, HudMove);
                    Transitions.Add(HudMoveDone.NextMove);
                    HudMoveDone.Winline = new StateTransition("Winline",HudMoveDone, HudWinline);
                    Transitions.Add(HudMoveDone.Winline);
                	HudMoveDone.AddTrigger(NextMove, HudMoveDone.NextMove);
                	HudMoveDone.AddTrigger(Winline, HudMoveDone.Winline);
        
                    HudMoveDone.StateMachine = this;
                    states.Add(HudMoveDone);
                    HudCollecting.NextMove = new StateTransition("NextMove",HudCollecting, HudMove);
                    Transitions.Add(HudCollecting.NextMove);
                    HudCollecting.Winline = new StateTransition("Winline",HudCollecting, HudWinline);
                    Transitions.Add(HudCollecting.Winline);
                	HudCollecting.AddTrigger(NextMove, HudCollecting.NextMove);
                	HudCollecting.AddTrigger(Winline, HudCollecting.Winline);
        
                    // HudCollecting is appended last, completing the list that Compose was given.
                    HudCollecting.StateMachine = this;
                    states.Add(HudCollecting);
        
                }
        
    }
}
