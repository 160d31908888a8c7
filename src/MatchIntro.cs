/*
 * A state named "MatchIntro" with three exits, NextMoveP1, NextMoveP2 and GaveUp, each assigned
 * from outside through its property. Each method passes one of them unchanged to the inherited
 * Transition, so the state that follows depends only on that assignment.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class MatchIntro : State
    {
        /// <summary>
        /// Fields default to null until the matching property setter runs.
        /// </summary>
        private StateTransition _NextMoveP1;
        private StateTransition _NextMoveP2;
        private StateTransition _GaveUp;

        public StateTransition NextMoveP1
        {
            get
            {
                return this._NextMoveP1;
            }
            set
            {
                this._NextMoveP1 = value;
            }
        }

        public StateTransition NextMoveP2
        {
            get
            {
                return this._NextMoveP2;
            }
            set
            {
                this._NextMoveP2 = value;
            }
        }

        public StateTransition GaveUp
        {
            get
            {
                return this._GaveUp;
            }
            set
            {
                this._GaveUp = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MatchIntro";
            }
        }

        public virtual void NextMoveP1Transition()
        {
            this.Transition(NextMoveP1);
        }

        public virtual void NextMoveP2Transition()
        {
            this.Transition(NextMoveP2);
        }

        /// <summary>
        /// Fires GaveUp as stored, null if it was never set.
        /// </summary>
        public virtual void GaveUpTransition()
        {
            this.Transition(GaveUp);
        }
    }
}
