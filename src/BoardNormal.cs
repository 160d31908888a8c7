/*
 * A state named "BoardNormal" with five exits: DarkBoard, ShortcircuitBoard, TransparentBoard,
 * ReviewBoard and OptionsTranspBoard. Each exit is a StateTransition held in a field, set from
 * outside through its property, and fired by the matching method, which passes it unchanged to the
 * inherited Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class BoardNormal : State
    {
        /// <summary>
        /// Each of these fields stays null until its property setter runs.
        /// </summary>
        private StateTransition _DarkBoard;
        private StateTransition _ShortcircuitBoard;
        private StateTransition _TransparentBoard;
        private StateTransition _ReviewBoard;
        private StateTransition _OptionsTranspBoard;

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

        public StateTransition ShortcircuitBoard
        {
            get
            {
                return this._ShortcircuitBoard;
            }
            set
            {
                this._ShortcircuitBoard = value;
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

        public StateTransition OptionsTranspBoard
        {
            get
            {
                return this._OptionsTranspBoard;
            }
            set
            {
                this._OptionsTranspBoard = value;
            }
        }

        /// <summary>
        /// GameViewModelBase.Write saves the current state's Name under the key GameState, and Read
        /// hands that saved string to SetState, so changing this string changes what saved streams
        /// contain and what Read receives.
        /// </summary>
        public override string Name
        {
            get
            {
                return "BoardNormal";
            }
        }

        public virtual void DarkBoardTransition()
        {
            this.Transition(DarkBoard);
        }

        public virtual void ShortcircuitBoardTransition()
        {
            this.Transition(ShortcircuitBoard);
        }

        public virtual void TransparentBoardTransition()
        {
            this.Transition(TransparentBoard);
        }

        public virtual void ReviewBoardTransition()
        {
            this.Transition(ReviewBoard);
        }

        /// <summary>
        /// Like the other four methods, forwards the field's current value; if OptionsTranspBoard
        /// was never set, null is passed.
        /// </summary>
        public virtual void OptionsTranspBoardTransition()
        {
            this.Transition(OptionsTranspBoard);
        }
    }
}
