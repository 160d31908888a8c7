/*
 * A state named "GameLoading" with one exit, Intro, kept in a settable property; IntroTransition
 * forwards that stored transition, null if never assigned, to the inherited Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class GameLoading : State
    {
        private StateTransition _Intro;

        public StateTransition Intro
        {
            get
            {
                return this._Intro;
            }
            set
            {
                this._Intro = value;
            }
        }

        public override string Name
        {
            get
            {
                return "GameLoading";
            }
        }

        public virtual void IntroTransition()
        {
            this.Transition(Intro);
        }
    }
}
