/*
 * A state named "BoardTransparent" with three exits, NormalBoard, DarkBoard and ReviewBoard, each
 * held in its own field and property. Each of the three methods forwards one stored transition to
 * the inherited Transition, so the state that follows is decided by what was assigned, not by this
 * class.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class BoardTransparent : State
    {
        /// <summary>
        /// These fields are null until set through the properties; the methods pass them along
        /// without a check.
        /// </summary>
        private StateTransition _NormalBoard;
        private StateTransition _DarkBoard;
        private StateTransition _ReviewBoard;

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

        public StateTransition DarkBoard
        {
            get
            {
                return this._DarkBoard;
            }
            set
            {
                this._DarkBoard = value;
            }
        }

        public StateTransition ReviewBoard
        {
            get
            {
                return this._ReviewBoard;
            }
            set
            {
                this._ReviewBoard = value;
            }
        }

        public override string Name
        {
            get
            {
                return "BoardTransparent";
            }
        }

        public virtual void NormalBoardTransition()
        {
            this.Transition(NormalBoard);
        }

        public virtual void DarkBoardTransition()
        {
            this.Transition(DarkBoard);
        }

        public virtual void ReviewBoardTransition()
        {
            this.Transition(ReviewBoard);
        }
    }
}
