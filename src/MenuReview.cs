/*
 * Defines a review state that leaves by MatchOver or TutorialOver, each assigned from outside and
 * fired by its own method.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class MenuReview : State
    {
        private StateTransition _MatchOver;
		private StateTransition _TutorialOver;

		public StateTransition MatchOver
		{
			get { return _MatchOver; }
			set { _MatchOver = value; }
		}

        public StateTransition TutorialOver
		{
			get { return _TutorialOver; }
			set { _TutorialOver = value; }
		}

		public override string Name
		{
			get { return "MenuReview"; }
		}

		/// <summary>
		/// The caller chooses between the two methods, because this state holds no selection logic.
		/// </summary>
		public virtual void MatchOverTransition() {
			Transition(this.MatchOver);
		}

		public virtual void TutorialOverTransition() {
			Transition(this.TutorialOver);
		}
    }
}
