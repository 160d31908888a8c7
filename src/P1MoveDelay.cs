/*
 * Holds four Inspector-assigned transitions and exposes one method per transition, each passing
 * its stored StateTransition to the inherited Transition call. The class has no selection logic,
 * so the next state depends entirely on which method outside code invokes. The public properties
 * also allow targets to be reassigned at runtime.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/P1MoveDelay")]
	public class P1MoveDelay : State
	{
        [SerializeField]
        private StateTransition _MoveDone;
        public StateTransition MoveDone { get { return _MoveDone; } set { _MoveDone = value; } }
        public StateTransition Blocking { get { return _Blocking; } set { _Blocking = value; } }
        public StateTransition GaveUp { get { return _GaveUp; } set { _GaveUp = value; } }
        public StateTransition SetupShortcircuit { get { return _SetupShortcircuit; } set { _SetupShortcircuit = value; } }
        public override string Name
        {
            get { return "P1MoveDelay"; }
        }
        /// <summary>
        /// Unity shows serialized fields in declaration order, so these three appear after
        /// _MoveDone.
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
