/*
 * A state named "BcIntro" with one exit, Menu, held in a settable property; MenuTransition passes
 * Menu as it stands, null until assigned, to the inherited Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class BcIntro : State
    {
        private StateTransition _Menu;

        public StateTransition Menu
        {
            get
            {
                return this._Menu;
            }
            set
            {
                this._Menu = value;
            }
        }

        public override string Name
        {
            get
            {
                return "BcIntro";
            }
        }

        public virtual void MenuTransition()
        {
            this.Transition(Menu);
        }
    }
}
