/*
 * Defines a state with two outgoing transitions, Seeking and Waiting. Each is set through its
 * property and fired by its matching virtual method through the inherited Transition call.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public class MacThink : State
    {
        StateTransition _Seeking;
        StateTransition _Waiting;
            
        public StateTransition Seeking
        {
            get { return _Seeking; }
            set { _Seeking = value; }
        }

        public StateTransition Waiting
        {
            get { return _Waiting; }
            set { _Waiting = value; }
        }
            
           
        public override string Name
        {
            get { return "MacThink"; }
        }

        /// <summary>
        /// Passes whatever Seeking currently holds, which is null until the setter has been called.
        /// </summary>
        public virtual void SeekingTransition()
        {
            Transition( Seeking );
        }

        public virtual void WaitingTransition()
        {
            Transition( Waiting );
        }
    }
}
