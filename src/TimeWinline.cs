/*
 * A state named "TimeWinline" with three exits, P1Delay, P2Delay and Matchover, each stored in a
 * field behind a settable property. Each method hands one stored transition to the inherited
 * Transition unchanged.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class TimeWinline : State
    {
        /// <summary>
        /// All three fields start null and change only through their setters.
        /// </summary>
        private StateTransition _P1Delay;
        private StateTransition _P2Delay;
        private StateTransition _Matchover;

        public StateTransition P1Delay
        {
            get
            {
                return this._P1Delay;
            }
            set
            {
                this._P1Delay = value;
            }
        }

        public StateTransition P2Delay
        {
            get
            {
                return this._P2Delay;
            }
            set
            {
                this._P2Delay = value;
            }
        }

        public StateTransition Matchover
        {
            get
            {
                return this._Matchover;
            }
            set
            {
                this._Matchover = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TimeWinline";
            }
        }

        public virtual void P1DelayTransition()
        {
            this.Transition(P1Delay);
        }

        public virtual void P2DelayTransition()
        {
            this.Transition(P2Delay);
        }

        /// <summary>
        /// This class never fires any exit by itself; callers choose one of the three methods, and
        /// this one passes Matchover as it stands.
        /// </summary>
        public virtual void MatchoverTransition()
        {
            this.Transition(Matchover);
        }
    }
}
