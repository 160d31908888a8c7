/*
 * Defines a state with four outgoing transitions: Thinking, Panicing, Reviewing and Winline. Each
 * is kept in a backing field that only its property setter assigns. Each is fired by a matching
 * virtual method that passes that field to the inherited Transition call.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public class MacWait : State
    {
        StateTransition _Thinking;
        /// <summary>
        /// The field name keeps the spelling Panicing, which the property and the transition method
        /// also use.
        /// </summary>
        StateTransition _Panicing;
        StateTransition _Reviewing;
        StateTransition _Winline;
            
        public StateTransition Thinking
        {
            get { return _Thinking; }
            set { _Thinking = value; }
        }

        public StateTransition Panicing
        {
            get { return _Panicing; }
            set { _Panicing = value; }
        }

        public StateTransition Reviewing
        {
            get { return _Reviewing; }
            set { _Reviewing = value; }
        }

        /// <summary>
        /// Winline is only reached from waiting or from panic.
        /// </summary>
        public StateTransition Winline
        {
            get { return _Winline; }
            set { _Winline = value; }
        }
            
           
        public override string Name
        {
            get { return "MacWait"; }
        }

        /// <summary>
        /// Each transition method reads the field at call time, so reassigning a property changes
        /// which transition later calls fire.
        /// </summary>
        public virtual void ThinkingTransition()
        {
            Transition( Thinking );
        }

        public virtual void PanicingTransition()
        {
            Transition( Panicing );
        }

        public virtual void ReviewingTransition()
        {
            Transition( Reviewing );
        }

        public virtual void WinlineTransition()
        {
            Transition( Winline );
        }
    }
}
