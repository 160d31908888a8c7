/*
 * Holds three Inspector-assigned transitions, TurnShift, Winline and RefreshBoard, and exposes a
 * method for each that forwards the stored StateTransition to the inherited Transition call. The
 * class decides nothing itself, so the next state follows from which method a caller invokes.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/PlayMoveDone")]
	public class PlayMoveDone : State
	{
        [SerializeField]
        private StateTransition _TurnShift;
        public StateTransition TurnShift { get { return _TurnShift; } set { _TurnShift = value; } }
        public StateTransition Winline { get { return _Winline; } set { _Winline = value; } }
        public StateTransition RefreshBoard { get { return _RefreshBoard; } set { _RefreshBoard = value; } }
        public override string Name
        {
            get { return "PlayMoveDone"; }
        }
        /// <summary>
        /// These are serialized after _TurnShift, so the Inspector shows the three in that order.
        /// </summary>
        [SerializeField]
        private StateTransition _Winline;
        [SerializeField]
        private StateTransition _RefreshBoard;

		public virtual void TurnShiftTransition()
		{
			Transition(TurnShift);
		}

		public virtual void WinlineTransition()
		{
			Transition(Winline);
		}

		public virtual void RefreshBoardTransition()
		{
			Transition(RefreshBoard);
		}
	}
}
