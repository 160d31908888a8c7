using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    /// <summary>
    /// The only transition out of setup leads to the match intro. MatchintroTransition passes the
    /// property as it stands, null if unassigned.
    /// </summary>
    public class MatchSetup : State
    {
        private StateTransition _Matchintro;

        public StateTransition Matchintro
        {
            get
            {
                return this._Matchintro;
            }
            set
            {
                this._Matchintro = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MatchSetup";
            }
        }

        public virtual void MatchintroTransition()
        {
            this.Transition(Matchintro);
        }
    }
}
