/*
 * Holds three Inspector-assigned transitions and exposes one method for each, which hands the
 * stored StateTransition to the inherited Transition call. Callers pick the next state by choosing
 * which method to invoke.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/MatchBlocking")]
	public class MatchBlocking : State
	{
        [SerializeField]
        private StateTransition _NextMoveP1;
        public StateTransition NextMoveP1 { get { return _NextMoveP1; } set { _NextMoveP1 = value; } }
        public StateTransition NextMoveP2 { get { return _NextMoveP2; } set { _NextMoveP2 = value; } }
        public StateTransition SetupShortcircuit { get { return _SetupShortcircuit; } set { _SetupShortcircuit = value; } }
        public override string Name
        {
            get { return "MatchBlocking"; }
        }
        /// <summary>
        /// Unity lists serialized fields in declaration order, so this one follows _NextMoveP1 in
        /// the Inspector, wherever its property is declared.
        /// </summary>
        [SerializeField]
        private StateTransition _NextMoveP2;
        [SerializeField]
        private StateTransition _SetupShortcircuit;

		public virtual void NextMoveP1Transition()
		{
			Transition(NextMoveP1);
		}

		public virtual void NextMoveP2Transition()
		{
			Transition(NextMoveP2);
		}

		public virtual void SetupShortcircuitTransition()
		{
			Transition(SetupShortcircuit);
		}
	}
}
