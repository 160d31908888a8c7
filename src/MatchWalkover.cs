/*
 * Holds one Inspector-assigned transition, Matchwin, and MatchwinTransition forwards it to the
 * inherited Transition call; the property also lets code swap the target at runtime.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/MatchWalkover")]
	public class MatchWalkover : State
	{
        [SerializeField]
        private StateTransition _Matchwin;
        public StateTransition Matchwin { get { return _Matchwin; } set { _Matchwin = value; } }
        public override string Name
        {
            get { return "MatchWalkover"; }
        }


		public virtual void MatchwinTransition()
		{
			Transition(Matchwin);
		}
	}
}
