/*
 * A state named "BcWinline" that can leave through two transitions, Match and Review, each stored
 * in a settable property and fired by its own method.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class BcWinline : State
    {
        private StateTransition _Match;
        private StateTransition _Review;

        public StateTransition Match
        {
            get
            {
                return this._Match;
            }
            set
            {
                this._Match = value;
            }
        }

        public StateTransition Review
        {
            get
            {
                return this._Review;
            }
            set
            {
                this._Review = value;
            }
        }

        public override string Name
        {
            get
            {
                return "BcWinline";
            }
        }

        /// <summary>
        /// Passes Match as it stands to the inherited Transition; an unassigned property is passed
        /// as null.
        /// </summary>
        public virtual void MatchTransition()
        {
            this.Transition(Match);
        }

        public virtual void ReviewTransition()
        {
            this.Transition(Review);
        }
    }
}
