/*
 * Defines a state with one assignable outgoing transition, NextMove, which NextMoveTransition
 * fires.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class HudBlocking : State
    {
        /// <summary>
        /// This field is null until it is set from outside, because nothing in this class assigns
        /// it.
        /// </summary>
        private StateTransition _NextMove;

		public StateTransition NextMove
		{
			get { return _NextMove; }
			set { _NextMove = value; }
		}

		public override string Name
		{
			get { return "HudBlocking"; }
		}

		public virtual void NextMoveTransition() {
			Transition(this.NextMove);
		}
    }
}
