/*
 * Defines a state with one exit, Idle, stored in a property and fired by IdleTransition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class MenuMatchIntroP1 : State
    {
        /// <summary>
        /// This field is null until it is assigned.
        /// </summary>
        private StateTransition _Idle;

		public StateTransition Idle
		{
			get { return _Idle; }
			set { _Idle = value; }
		}

		public override string Name
		{
			get { return "MenuMatchIntroP1"; }
		}

		public virtual void IdleTransition() {
			Transition(this.Idle);
		}
    }
}
