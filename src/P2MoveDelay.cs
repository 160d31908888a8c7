/*
 * Holds four Inspector-assigned transitions with one forwarding method each, passing the stored
 * StateTransition to the inherited Transition call. Its members match P1MoveDelay's, and only the
 * class name, menu path and Name text differ. Nothing here picks a branch, so the caller decides.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/P2MoveDelay")]
	public class P2MoveDelay : State
	{
        [SerializeField]
        private StateTransition _MoveDone;
        public StateTransition MoveDone { get { return _MoveDone; } set { _MoveDone = value; } }
        public StateTransition Blocking { get { return _Blocking; } set { _Blocking = value; } }
        public StateTransition GaveUp { get { return _GaveUp; } set { _GaveUp = value; } }
        public StateTransition SetupShortcircuit { get { return _SetupShortcircuit; } set { _SetupShortcircuit = value; } }
        public override string Name
        {
            get { return "P2MoveDelay"; }
        }
        /// <summary>
        /// Unity lists serialized fields in declaration order, so _MoveDone appears first in the
        /// Inspector and these follow.
        /// </summary>
        [SerializeField]
        private StateTransition _Blocking;
        [SerializeField]
        private StateTransition _GaveUp;
        [SerializeField]
        private StateTransition _SetupShortcircuit;

		public virtual void MoveDoneTransition()
		{
			Transition(MoveDone);
		}

		public virtual void BlockingTransition()
		{
			Transition(Blocking);
		}

		public virtual void GaveUpTransition()
		{
			Transition(GaveUp);
		}

		public virtual void SetupShortcircuitTransition()
		{
			Transition(SetupShortcircuit);
		}
	}
}
