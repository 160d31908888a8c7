/*
 * A state named "BoardShortcircuit" with one exit, NormalBoard, stored in a settable property;
 * NormalBoardTransition passes the stored value, null when unassigned, to the inherited
 * Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class BoardShortcircuit : State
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
                return "BoardShortcircuit";
            }
        }

        public virtual void NormalBoardTransition()
        {
            this.Transition(NormalBoard);
        }
    }
}
