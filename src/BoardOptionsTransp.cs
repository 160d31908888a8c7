/*
 * A state named "BoardOptionsTransp" whose single exit, NormalBoard, is assigned through its
 * property and fired by NormalBoardTransition, which passes it unchanged to the inherited
 * Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class BoardOptionsTransp : State
    {
        private StateTransition _NormalBoard;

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

        public override string Name
        {
            get
            {
                return "BoardOptionsTransp";
            }
        }

        public virtual void NormalBoardTransition()
        {
            this.Transition(NormalBoard);
        }
    }
}
