/*
 * Defines a state with three outgoing transitions, Thinking, Waiting and Winline. Each is held in
 * a backing field, set from outside through its property and fired by the matching virtual method
 * through the inherited Transition call.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public class MacPanic : State
    {
        StateTransition _Thinking;
        StateTransition _Waiting;
        StateTransition _Winline;
            
        public StateTransition Thinking
        {
            get { return _Thinking; }
            set { _Thinking = value; }
        }

        public StateTransition Waiting
        {
            get { return _Waiting; }
            set { _Waiting = value; }
        }

        public StateTransition Winline
        {
            get { return _Winline; }
            set { _Winline = value; }
        }
            
           
        public override string Name
        {
            get { return "MacPanic"; }
        }

        public virtual void ThinkingTransition()
        {
            Transition( Thinking );
        }

        public virtual void WaitingTransition()
        {
            Transition( Waiting );
        }

        /// <summary>
        /// Virtual, so a subclass can override what happens before, or instead of, firing the
        /// Winline transition.
        /// </summary>
        public virtual void WinlineTransition()
        {
            Transition( Winline );
        }
    }
}
