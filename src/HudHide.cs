/*
 * Defines a state whose single outgoing transition, Setup, is assigned externally and fired by
 * SetupTransition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class HudHide : State
    {
        private StateTransition _Setup;

		public StateTransition Setup
		{
			get { return _Setup; }
			set { _Setup = value; }
		}

		public override string Name
		{
			get { return "HudHide"; }
		}

		/// <summary>
		/// Passes Setup to the inherited Transition method.
		/// </summary>
		public virtual void SetupTransition() {
			Transition(this.Setup);
		}
    }
}
