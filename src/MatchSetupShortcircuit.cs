/*
 * A state named "MatchSetupShortcircuit" with two exits, Shortcircuit and Walkover, each held in a
 * settable property and passed unchanged to the inherited Transition by its own method.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
    public class MatchSetupShortcircuit : State
    {
        private StateTransition _Shortcircuit;
        private StateTransition _Walkover;

        public StateTransition Shortcircuit
        {
            get
            {
                return this._Shortcircuit;
            }
            set
            {
                this._Shortcircuit = value;
            }
        }

        public StateTransition Walkover
        {
            get
            {
                return this._Walkover;
            }
            set
            {
                this._Walkover = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MatchSetupShortcircuit";
            }
        }

        public virtual void ShortcircuitTransition()
        {
            this.Transition(Shortcircuit);
        }

        /// <summary>
        /// Forwards Walkover as last assigned; if it was never set, null is what Transition
        /// receives.
        /// </summary>
        public virtual void WalkoverTransition()
        {
            this.Transition(Walkover);
        }
    }
}
