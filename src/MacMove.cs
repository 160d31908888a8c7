/*
 * Defines a state with one outgoing transition, Waiting, which is assigned from outside through
 * its property and fired by WaitingTransition through the inherited Transition call.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public class MacMove : State
    {
        StateTransition _Waiting;
            
        public StateTransition Waiting
        {
            get { return _Waiting; }
            set { _Waiting = value; }
        }
            
           
        public override string Name
        {
            get { return "MacMove"; }
        }

        public virtual void WaitingTransition()
        {
            Transition( Waiting );
        }
    }
}
