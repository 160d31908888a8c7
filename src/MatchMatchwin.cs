/*
 * Holds one Inspector-assigned transition, Idle, which IdleTransition forwards to the inherited
 * Transition call; Name returns a fixed string matching the last segment of the menu path.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/MatchMatchwin")]
	public class MatchMatchwin : State
	{
        [SerializeField]
        private StateTransition _Idle;
        public StateTransition Idle { get { return _Idle; } set { _Idle = value; } }
        public override string Name
        {
            get { return "MatchMatchwin"; }
        }


		public virtual void IdleTransition()
		{
			Transition(Idle);
		}
	}
}
