/*
 * Defines a menu state with the same shape as MenuMatchOver: exits Review and Main, set through
 * properties and fired by matching methods.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class MenuTutorialOver : State
    {
        private StateTransition _Review;
		private StateTransition _Main;

		public StateTransition Review
		{
			get { return _Review; }
			set { _Review = value; }
		}

        public StateTransition Main
		{
			get { return _Main; }
			set { _Main = value; }
		}

		public override string Name
		{
			get { return "MenuTutorialOver"; }
		}

		/// <summary>
		/// Hands Review to the inherited Transition method.
		/// </summary>
		public virtual void ReviewTransition() {
            Transition(this.Review);
		}

		public virtual void MainTransition() {
			Transition(this.Main);
		}
    }
}
