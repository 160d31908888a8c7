/*
 * A board state named "BoardDark" with two exits, NormalBoard and TransparentBoard, assigned from
 * outside through the public setters; each of the two methods fires one of them.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class BoardDark : State
    {
        private StateTransition _NormalBoard;
        private StateTransition _TransparentBoard;

        public StateTransition NormalBoard
        {
            get
            {
                return this._NormalBoard;
            }
            set
            {
                this._NormalBoard = value;
            }
        }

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
                return "BoardDark";
            }
        }

        /// <summary>
        /// Both methods forward their stored transition unchanged, so the destination depends only
        /// on what was assigned to the property.
        /// </summary>
        public virtual void NormalBoardTransition()
        {
            this.Transition(NormalBoard);
        }

        public virtual void TransparentBoardTransition()
        {
            this.Transition(TransparentBoard);
        }
    }
}
