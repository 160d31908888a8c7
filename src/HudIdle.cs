/*
 * Defines a state with one outgoing edge, Setup, which is assigned from outside before
 * SetupTransition passes it on.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class HudIdle : State
    {
        private StateTransition _Setup;

		public StateTransition Setup
		{
			get { return _Setup; }
			set { _Setup = value; }
		}

		public override string Name
		{
			get { return "HudIdle"; }
		}

		public virtual void SetupTransition() {
			Transition(this.Setup);
		}
    }
}
