/*
 * A state named "MacWinline" with three exits, Thinking, Reviewing and Waiting, each kept in a
 * field behind a settable property. Each of the three methods forwards one stored transition to
 * the inherited Transition without checking it.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class MacWinline : State
    {
        /// <summary>
        /// These start null; the target of each exit is whatever was last assigned through its
        /// property.
        /// </summary>
        private StateTransition _Thinking;
        private StateTransition _Reviewing;
        private StateTransition _Waiting;

        public StateTransition Thinking
        {
            get
            {
                return this._Thinking;
            }
            set
            {
                this._Thinking = value;
            }
        }

        public StateTransition Reviewing
        {
            get
            {
                return this._Reviewing;
            }
            set
            {
                this._Reviewing = value;
            }
        }

        public StateTransition Waiting
        {
            get
            {
                return this._Waiting;
            }
            set
            {
                this._Waiting = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MacWinline";
            }
        }

        public virtual void ThinkingTransition()
        {
            this.Transition(Thinking);
        }

        public virtual void ReviewingTransition()
        {
            this.Transition(Reviewing);
        }

        /// <summary>
        /// Fires Waiting, the third exit; calling it before Waiting is assigned passes null.
        /// </summary>
        public virtual void WaitingTransition()
        {
            this.Transition(Waiting);
        }
    }
}
