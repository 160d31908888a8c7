/*
 * Defines a state that leads onward through one transition, NextMove, which is wired in
 * externally.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class HudSetup : State
    {
        private StateTransition _NextMove;

		public StateTransition NextMove
		{
			get { return _NextMove; }
			set { _NextMove = value; }
		}

		public override string Name
		{
			get { return "HudSetup"; }
		}

		/// <summary>
		/// This method is virtual, so subclasses can add work around the hand-off.
		/// </summary>
		public virtual void NextMoveTransition() {
			Transition(this.NextMove);
		}
    }
}
