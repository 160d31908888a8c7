/*
 * A state named "CamMatchintro" with a single exit, Match; MatchTransition forwards the Match
 * property as it stands, null if never assigned, to the inherited Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class CamMatchintro : State
    {
        private StateTransition _Match;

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

        public override string Name
        {
            get
            {
                return "CamMatchintro";
            }
        }

        public virtual void MatchTransition()
        {
            this.Transition(Match);
        }
    }
}
