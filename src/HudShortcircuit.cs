/*
 * Defines a state with two exits, NextMove and Winline, and the caller picks one by invoking the
 * matching transition method.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class HudShortcircuit : State
    {
        /// <summary>
        /// Both fields stay null until they are assigned through their properties.
        /// </summary>
        private StateTransition _NextMove;
		private StateTransition _Winline;

		public StateTransition NextMove
		{
			get { return _NextMove; }
			set { _NextMove = value; }
		}

        public StateTransition Winline
		{
			get { return _Winline; }
			set { _Winline = value; }
		}

		public override string Name
		{
			get { return "HudShortcircuit"; }
		}

		public virtual void NextMoveTransition() {
			Transition(this.NextMove);
		}

		public virtual void WinlineTransition() {
			Transition(this.Winline);
		}
    }
}
