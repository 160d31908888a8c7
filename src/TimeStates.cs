/*
 * Declares nine state types built on Invert.StateMachine.State, each holding the outgoing
 * StateTransition objects it can take. Nothing here creates or links transitions: each slot is a
 * plain field behind a get/set property that is filled from outside. Each named transition method
 * only hands its slot to the inherited Transition call. Control therefore runs from a caller
 * invoking a transition method on the current state into the base class, which receives whatever
 * object was assigned. Each state also reports a fixed Name, and the classes share no data with
 * one another.
 */
namespace BlockingFiveNamespace
{
    /// <summary>
    /// Has a single outgoing slot, Matchstart, so MatchstartTransition is the only move this class
    /// itself offers.
    /// </summary>
    public class TimeIdle : Invert.StateMachine.State
    {
    
        /// <summary>
        /// Stays null until the Matchstart setter runs, because no constructor or initializer
        /// assigns it.
        /// </summary>
        private Invert.StateMachine.StateTransition _Matchstart;
    
        public Invert.StateMachine.StateTransition Matchstart
        {
            get { return _Matchstart; }
            set { _Matchstart = value; }
        }
        
        /// <summary>
        /// Name is a string literal, not taken from GetType, so renaming the class leaves the
        /// reported name unchanged; the two must be kept in step by hand.
        /// </summary>
        public override string Name
        {
            get { return "TimeIdle"; }
        }
        
        /// <summary>
        /// Passes the current Matchstart value to the base Transition. If the setter was never
        /// called the argument is null, and the base class decides what happens then. Being
        /// virtual, it can be overridden to add checks before or after the call.
        /// </summary>
        public virtual void MatchstartTransition()
	    {
            this.Transition(this.Matchstart);        
        }
    }
    
    /// <summary>
    /// Offers two alternative exits, P1Delay and P2Delay. The class makes no choice between them;
    /// the exit taken depends only on which transition method the caller invokes.
    /// </summary>
    public class TimeMatchstart : Invert.StateMachine.State
    {
    
        private Invert.StateMachine.StateTransition _P1Delay;
    
        private Invert.StateMachine.StateTransition _P2Delay;
    
        public Invert.StateMachine.StateTransition P1Delay
        {
            get { return _P1Delay; }
            set { _P1Delay = value; }
        }
        
        public Invert.StateMachine.StateTransition P2Delay
        {
            get { return _P2Delay; }
            set { _P2Delay = value; }
        }
        
        public override string Name
        {
            get { return "TimeMatchstart"; }
        }
        
        /// <summary>
        /// Each of the two methods forwards only its own slot, so calling P1DelayTransition never
        /// reads P2Delay.
        /// </summary>
        public virtual void P1DelayTransition()
	    {
            this.Transition(this.P1Delay);        
        }
        
        public virtual void P2DelayTransition()
	    {
            this.Transition(this.P2Delay);        
        }
    }
    
    /// <summary>
    /// Carries the widest set of exits in this file, five slots: MoveDone, Shortcircuit, Blocking,
    /// Stop and Matchover. TimeP2Delay declares the same members, so an edit here is not reflected
    /// there unless it is repeated.
    /// </summary>
    public class TimeP1Delay : Invert.StateMachine.State
    {
    
        /// <summary>
        /// The five backing fields are independent and each starts null; assigning one leaves the
        /// others untouched.
        /// </summary>
        private Invert.StateMachine.StateTransition _MoveDone;
    
        private Invert.StateMachine.StateTransition _Shortcircuit;
    
        private Invert.StateMachine.StateTransition _Blocking;
    
        private Invert.StateMachine.StateTransition _Stop;
    
        private Invert.StateMachine.StateTransition _Matchover;
    
        public Invert.StateMachine.StateTransition MoveDone
        {
            get { return _MoveDone; }
            set { _MoveDone = value; }
        }
        
        public Invert.StateMachine.StateTransition Shortcircuit
        {
            get { return _Shortcircuit; }
            set { _Shortcircuit = value; }
        }
        
        public Invert.StateMachine.StateTransition Blocking
        {
            get { return _Blocking; }
            set { _Blocking = value; }
        }
        
        public Invert.StateMachine.StateTransition Stop
        {
            get { return _Stop; }
            set { _Stop = value; }
        }
        
        public Invert.StateMachine.StateTransition Matchover
        {
            get { return _Matchover; }
            set { _Matchover = value; }
        }
        
        /// <summary>
        /// The same literal-name rule applies here: the value is fixed text, not computed.
        /// </summary>
        public override string Name
        {
            get { return "TimeP1Delay"; }
        }
        
        public virtual void MoveDoneTransition()
	    {
            this.Transition(this.MoveDone);        
        }
        
        public virtual void ShortcircuitTransition()
	    {
            this.Transition(this.Shortcircuit);        
        }
        
        public virtual void BlockingTransition()
	    {
            this.Transition(this.Blocking);        
        }
        
        public virtual void StopTransition()
	    {
            this.Transition(this.Stop);        
        }
        
        /// <summary>
        /// Forwards the Matchover slot, giving this state a direct exit alongside its four other
        /// slots.
        /// </summary>
        public virtual void MatchoverTransition()
	    {
            this.Transition(this.Matchover);        
        }
    }
    
    /// <summary>
    /// Has the same five slots and transition methods as TimeP1Delay; its Name string is the only
    /// member that differs.
    /// </summary>
    public class TimeP2Delay : Invert.StateMachine.State
    {
    
        private Invert.StateMachine.StateTransition _MoveDone;
    
        private Invert.StateMachine.StateTransition _Shortcircuit;
    
        private Invert.StateMachine.StateTransition _Blocking;
    
        private Invert.StateMachine.StateTransition _Stop;
    
        private Invert.StateMachine.StateTransition _Matchover;
    
        public Invert.StateMachine.StateTransition MoveDone
        {
            get { return _MoveDone; }
            set { _MoveDone = value; }
        }
        
        public Invert.StateMachine.StateTransition Shortcircuit
        {
            get { return _Shortcircuit; }
            set { _Shortcircuit = value; }
        }
        
        public Invert.StateMachine.StateTransition Blocking
        {
            get { return _Blocking; }
            set { _Blocking = value; }
        }
        
        public Invert.StateMachine.StateTransition Stop
        {
            get { return _Stop; }
            set { _Stop = value; }
        }
        
        public Invert.StateMachine.StateTransition Matchover
        {
            get { return _Matchover; }
            set { _Matchover = value; }
        }
        
        /// <summary>
        /// This literal is the only member-level difference from TimeP1Delay, so it is what tells
        /// the two states apart by name.
        /// </summary>
        public override string Name
        {
            get { return "TimeP2Delay"; }
        }
        
        public virtual void MoveDoneTransition()
	    {
            this.Transition(this.MoveDone);        
        }
        
        public virtual void ShortcircuitTransition()
	    {
            this.Transition(this.Shortcircuit);        
        }
        
        public virtual void BlockingTransition()
	    {
            this.Transition(this.Blocking);        
        }
        
        public virtual void StopTransition()
	    {
            this.Transition(this.Stop);        
        }
        
        public virtual void MatchoverTransition()
	    {
            this.Transition(this.Matchover);        
        }
    }
    
    /// <summary>
    /// Has three exits: the P1Delay and P2Delay slots and Winline.
    /// </summary>
    public class TimeShortcircuit : Invert.StateMachine.State
    {
    
        private Invert.StateMachine.StateTransition _P1Delay;
    
        private Invert.StateMachine.StateTransition _P2Delay;
    
        private Invert.StateMachine.StateTransition _Winline;
    
        public Invert.StateMachine.StateTransition P1Delay
        {
            get { return _P1Delay; }
            set { _P1Delay = value; }
        }
        
        public Invert.StateMachine.StateTransition P2Delay
        {
            get { return _P2Delay; }
            set { _P2Delay = value; }
        }
        
        public Invert.StateMachine.StateTransition Winline
        {
            get { return _Winline; }
            set { _Winline = value; }
        }
        
        public override string Name
        {
            get { return "TimeShortcircuit"; }
        }
        
        public virtual void P1DelayTransition()
	    {
            this.Transition(this.P1Delay);        
        }
        
        public virtual void P2DelayTransition()
	    {
            this.Transition(this.P2Delay);        
        }
        
        /// <summary>
        /// Forwards the Winline slot; the destination is whatever state the assigned transition
        /// object refers to, and the name of the slot does not decide it.
        /// </summary>
        public virtual void WinlineTransition()
	    {
            this.Transition(this.Winline);        
        }
    }
    
    /// <summary>
    /// Has four exits: P1Delay, P2Delay, Winline and Shortcircuit. This is the three slots of
    /// TimeShortcircuit plus Shortcircuit itself.
    /// </summary>
    public class TimeMoveDone : Invert.StateMachine.State
    {
    
        private Invert.StateMachine.StateTransition _P1Delay;
    
        private Invert.StateMachine.StateTransition _P2Delay;
    
        private Invert.StateMachine.StateTransition _Winline;
    
        private Invert.StateMachine.StateTransition _Shortcircuit;
    
        public Invert.StateMachine.StateTransition P1Delay
        {
            get { return _P1Delay; }
            set { _P1Delay = value; }
        }
        
        public Invert.StateMachine.StateTransition P2Delay
        {
            get { return _P2Delay; }
            set { _P2Delay = value; }
        }
        
        public Invert.StateMachine.StateTransition Winline
        {
            get { return _Winline; }
            set { _Winline = value; }
        }
        
        public Invert.StateMachine.StateTransition Shortcircuit
        {
            get { return _Shortcircuit; }
            set { _Shortcircuit = value; }
        }
        
        public override string Name
        {
            get { return "TimeMoveDone"; }
        }
        
        public virtual void P1DelayTransition()
	    {
            this.Transition(this.P1Delay);        
        }
        
        public virtual void P2DelayTransition()
	    {
            this.Transition(this.P2Delay);        
        }
        
        public virtual void WinlineTransition()
	    {
            this.Transition(this.Winline);        
        }
        
        /// <summary>
        /// Forwards the Shortcircuit slot. Like every method here, it passes whatever value is
        /// stored without checking it first.
        /// </summary>
        public virtual void ShortcircuitTransition()
	    {
            this.Transition(this.Shortcircuit);        
        }
    }
    
    /// <summary>
    /// Has one exit, Idle, which makes it the mirror of TimeIdle with its single Matchstart slot.
    /// </summary>
    public class TimeMatchover : Invert.StateMachine.State
    {
    
        private Invert.StateMachine.StateTransition _Idle;
    
        public Invert.StateMachine.StateTransition Idle
        {
            get { return _Idle; }
            set { _Idle = value; }
        }
        
        public override string Name
        {
            get { return "TimeMatchover"; }
        }
        
        /// <summary>
        /// The only transition method in this class; it passes the Idle slot to the base
        /// Transition, null included if it was never set.
        /// </summary>
        public virtual void IdleTransition()
	    {
            this.Transition(this.Idle);        
        }
    }
    
    /// <summary>
    /// Has three exits: P1Delay, P2Delay and Matchover. It shares the Matchover slot with
    /// TimeP1Delay and TimeP2Delay.
    /// </summary>
    public class TimeStop : Invert.StateMachine.State
    {
    
        private Invert.StateMachine.StateTransition _P1Delay;
    
        private Invert.StateMachine.StateTransition _P2Delay;
    
        private Invert.StateMachine.StateTransition _Matchover;
    
        public Invert.StateMachine.StateTransition P1Delay
        {
            get { return _P1Delay; }
            set { _P1Delay = value; }
        }
        
        public Invert.StateMachine.StateTransition P2Delay
        {
            get { return _P2Delay; }
            set { _P2Delay = value; }
        }
        
        public Invert.StateMachine.StateTransition Matchover
        {
            get { return _Matchover; }
            set { _Matchover = value; }
        }
        
        public override string Name
        {
            get { return "TimeStop"; }
        }
        
        public virtual void P1DelayTransition()
	    {
            this.Transition(this.P1Delay);        
        }
        
        public virtual void P2DelayTransition()
	    {
            this.Transition(this.P2Delay);        
        }
        
        /// <summary>
        /// Forwards the Matchover slot, the one exit here that is not named P1Delay or P2Delay.
        /// </summary>
        public virtual void MatchoverTransition()
	    {
            this.Transition(this.Matchover);        
        }
    }
    
    /// <summary>
    /// Has the same two exits as TimeMatchstart, P1Delay and P2Delay, with no other slot.
    /// </summary>
    public class TimeBlocking : Invert.StateMachine.State
    {
    
        private Invert.StateMachine.StateTransition _P1Delay;
    
        private Invert.StateMachine.StateTransition _P2Delay;
    
        public Invert.StateMachine.StateTransition P1Delay
        {
            get { return _P1Delay; }
            set { _P1Delay = value; }
        }
        
        public Invert.StateMachine.StateTransition P2Delay
        {
            get { return _P2Delay; }
            set { _P2Delay = value; }
        }
        
        public override string Name
        {
            get { return "TimeBlocking"; }
        }
        
        /// <summary>
        /// Forwards P1Delay; as in the other classes, the setter must have run first or the base
        /// receives null.
        /// </summary>
        public virtual void P1DelayTransition()
	    {
            this.Transition(this.P1Delay);        
        }
        
        /// <summary>
        /// Forwards P2Delay independently of P1Delay, so either slot can be assigned without the
        /// other.
        /// </summary>
        public virtual void P2DelayTransition()
	    {
            this.Transition(this.P2Delay);        
        }
    }
}
