/*
 * Holds one Inspector-assigned transition, Matchwin, which MatchwinTransition passes to the
 * inherited Transition call; Name returns fixed text matching the component menu entry.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/PlayerGaveUp")]
	public class PlayerGaveUp : State
	{
        [SerializeField]
        private StateTransition _Matchwin;
        public StateTransition Matchwin { get { return _Matchwin; } set { _Matchwin = value; } }
        public override string Name
        {
            get { return "PlayerGaveUp"; }
        }


		public virtual void MatchwinTransition()
		{
			Transition(Matchwin);
		}
	}
}
