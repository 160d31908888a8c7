/*
 * Defines a state with a single outgoing transition, Idle, whose field is assigned only through
 * the property setter and fired by IdleTransition.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public class MacReview : State
    {
        StateTransition _Idle;
            
        public StateTransition Idle
        {
            get { return _Idle; }
            set { _Idle = value; }
        }
            
           
        public override string Name
        {
            get { return "MacReview"; }
        }

        public virtual void IdleTransition()
        {
            Transition( Idle );
        }
    }
}
