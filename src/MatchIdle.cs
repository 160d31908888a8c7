/*
 * Stores one Inspector-assigned transition, and SetupTransition passes it to the inherited
 * Transition call; Name returns fixed text that matches the component menu entry.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	using UnityEngine;

	[AddComponentMenu("Invert/StateMachine/States/MatchIdle")]
	public class MatchIdle : State
	{
        [SerializeField]
        private StateTransition _Setup;
        public StateTransition Setup { get { return _Setup; } set { _Setup = value; } }
        public override string Name
        {
            get { return "MatchIdle"; }
        }


		public virtual void SetupTransition()
		{
			Transition(Setup);
		}
	}
}
