/*
 * Defines a state with two exits, NextMove and Hide, each held in a settable property and fired by
 * its own method.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class HudWinline : State
    {
        private StateTransition _NextMove;
		private StateTransition _Hide;

		public StateTransition NextMove
		{
			get { return _NextMove; }
			set { _NextMove = value; }
		}

        public StateTransition Hide
		{
			get { return _Hide; }
			set { _Hide = value; }
		}

		public override string Name
		{
			get { return "HudWinline"; }
		}

		/// <summary>
		/// The two methods differ only in which transition they pass to Transition.
		/// </summary>
		public virtual void NextMoveTransition() {
			Transition(this.NextMove);
		}

		public virtual void HideTransition() {
			Transition(this.Hide);
		}
    }
}
