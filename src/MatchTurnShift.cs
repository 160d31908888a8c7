/*
 * Holds two Inspector-assigned transitions and exposes a method for each that forwards the stored
 * StateTransition to the inherited Transition call. Which one runs depends only on which method a
 * caller invokes.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/MatchTurnShift")]
	public class MatchTurnShift : State
	{
        [SerializeField]
        private StateTransition _NextMoveP1;
        public StateTransition NextMoveP1 { get { return _NextMoveP1; } set { _NextMoveP1 = value; } }
        public StateTransition NextMoveP2 { get { return _NextMoveP2; } set { _NextMoveP2 = value; } }
        public override string Name
        {
            get { return "MatchTurnShift"; }
        }
        [SerializeField]
        private StateTransition _NextMoveP2;

		public virtual void NextMoveP1Transition()
		{
			Transition(NextMoveP1);
		}

		public virtual void NextMoveP2Transition()
		{
			Transition(NextMoveP2);
		}
	}
}
