/*
 * A state named "BoardReview" with one exit, TransparentBoard; the transition is assigned through
 * the property, and TransparentBoardTransition passes it, null if never assigned, to the inherited
 * Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class BoardReview : State
    {
        private StateTransition _TransparentBoard;

        public StateTransition TransparentBoard
        {
            get
            {
                return this._TransparentBoard;
            }
            set
            {
                this._TransparentBoard = value;
            }
        }

        public override string Name
        {
            get
            {
                return "BoardReview";
            }
        }

        public virtual void TransparentBoardTransition()
        {
            this.Transition(TransparentBoard);
        }
    }
}
