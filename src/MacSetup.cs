/*
 * A state named "MacSetup" with one exit, Thinking; ThinkingTransition forwards the Thinking
 * property as it stands, null if never assigned, to the inherited Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class MacSetup : State
    {
        private StateTransition _Thinking;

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

        public override string Name
        {
            get
            {
                return "MacSetup";
            }
        }

        public virtual void ThinkingTransition()
        {
            this.Transition(Thinking);
        }
    }
}
