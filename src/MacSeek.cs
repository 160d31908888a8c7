/*
 * Defines a state with three outgoing transitions, Moving, Blocking and Waiting. Each is set from
 * outside through a plain property and fired by a matching virtual method that hands the stored
 * field to Transition.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public class MacSeek : State
    {
        StateTransition _Moving;
        StateTransition _Blocking;
        StateTransition _Waiting;
            
        public StateTransition Moving
        {
            get { return _Moving; }
            set { _Moving = value; }
        }

        public StateTransition Blocking
        {
            get { return _Blocking; }
            set { _Blocking = value; }
        }

        public StateTransition Waiting
        {
            get { return _Waiting; }
            set { _Waiting = value; }
        }
            
           
        /// <summary>
        /// Returns a fixed literal, so every instance of this state reports the same name through
        /// the base State property.
        /// </summary>
        public override string Name
        {
            get { return "MacSeek"; }
        }

        public virtual void MovingTransition()
        {
            Transition( Moving );
        }

        public virtual void BlockingTransition()
        {
            Transition( Blocking );
        }

        public virtual void WaitingTransition()
        {
            Transition( Waiting );
        }
    }
}
