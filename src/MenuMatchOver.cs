/*
 * Defines a menu state with two exits, Review and Main, each set through its property and fired by
 * the method of the same name.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class MenuMatchOver : State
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
			get { return "MenuMatchOver"; }
		}

		/// <summary>
		/// Subclasses may override either method to act before transitioning, or instead of it.
		/// </summary>
		public virtual void ReviewTransition() {
			Transition(this.Review);
		}

		public virtual void MainTransition() {
			Transition(this.Main);
		}
    }
}
