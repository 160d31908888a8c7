/*
 * Holds the MoveDone transition assigned in the Inspector, and MoveDoneTransition forwards it to
 * the inherited Transition call.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/MatchShortcircuit")]
	public class MatchShortcircuit : State
	{
        /// <summary>
        /// The field is serialized, so the Inspector can set it even though it is private.
        /// </summary>
        [SerializeField]
        private StateTransition _MoveDone;
        public StateTransition MoveDone { get { return _MoveDone; } set { _MoveDone = value; } }
        public override string Name
        {
            get { return "MatchShortcircuit"; }
        }


		public virtual void MoveDoneTransition()
		{
			Transition(MoveDone);
		}
	}
}
