/*
 * State named CamMatch with four exits: Shortcircuit, Winline, Review and Menu. Each is held in a
 * settable property and fired by the wrapper method with the same stem through the inherited
 * Transition.
 */
namespace BlockingFiveNamespace
{
    public class CamMatch : Invert.StateMachine.State
    {
        public Invert.StateMachine.StateTransition Shortcircuit { get; set; }

        public Invert.StateMachine.StateTransition Winline { get; set; }

        public Invert.StateMachine.StateTransition Review { get; set; }

        public Invert.StateMachine.StateTransition Menu { get; set; }

        public override string Name
        {
            get { return "CamMatch"; }
        }

        /// <summary>
        /// Virtual, so a subclass can add work around the transition; this base version only hands
        /// the property to Transition.
        /// </summary>
        public virtual void ShortcircuitTransition()
        {
            Transition(Shortcircuit);
        }

        public virtual void WinlineTransition()
        {
            Transition(Winline);
        }

        public virtual void ReviewTransition()
        {
            Transition(Review);
        }

        public virtual void MenuTransition()
        {
            Transition(Menu);
        }
    }
}
