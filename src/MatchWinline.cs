/*
 * Holds two Inspector-assigned transitions, Matchwin and TurnShift, and each has its own method
 * that forwards it to the inherited Transition call. A caller chooses the outcome by which method
 * it invokes.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/MatchWinline")]
	public class MatchWinline : State
	{
        [SerializeField]
        private StateTransition _Matchwin;
        public StateTransition Matchwin { get { return _Matchwin; } set { _Matchwin = value; } }
        public StateTransition TurnShift { get { return _TurnShift; } set { _TurnShift = value; } }
        public override string Name
        {
            get { return "MatchWinline"; }
        }
        [SerializeField]
        private StateTransition _TurnShift;

		public virtual void MatchwinTransition()
		{
			Transition(Matchwin);
		}

		public virtual void TurnShiftTransition()
		{
			Transition(TurnShift);
		}
	}
}
