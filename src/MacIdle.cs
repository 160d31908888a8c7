/*
 * Defines a state with four outgoing transitions, each stored in its own field, exposed through a
 * plain get/set property and fired by a matching virtual method that passes that field to the
 * inherited Transition call. Nothing in the class assigns the fields, so each stays null until it
 * is set through its property.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public class MacIdle : State
    {
        /// <summary>
        /// Each field backs the property of the same name, with no checks on get or set.
        /// </summary>
        StateTransition _Hiding;
        StateTransition _Reviewing;
        StateTransition _Thinking;
        StateTransition _Setup;
            
        public StateTransition Hiding
        {
            get { return _Hiding; }
            set { _Hiding = value; }
        }

        public StateTransition Reviewing
        {
            get { return _Reviewing; }
            set { _Reviewing = value; }
        }

        public StateTransition Thinking
        {
            get { return _Thinking; }
            set { _Thinking = value; }
        }

        public StateTransition Setup
        {
            get { return _Setup; }
            set { _Setup = value; }
        }
            
           
        public override string Name
        {
            get { return "MacIdle"; }
        }

        public virtual void HidingTransition()
        {
            Transition( Hiding );
        }

        public virtual void ReviewingTransition()
        {
            Transition( Reviewing );
        }

        public virtual void ThinkingTransition()
        {
            Transition( Thinking );
        }

        public virtual void SetupTransition()
        {
            Transition( Setup );
        }
    }
}
