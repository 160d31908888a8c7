/*
 * State named CamShortcircuit that leads back to Match or on to Winline. Each method fires its
 * settable transition property through the inherited Transition call.
 */
namespace BlockingFiveNamespace
{
    public class CamShortcircuit : Invert.StateMachine.State
    {
        public Invert.StateMachine.StateTransition Match { get; set; }

        public Invert.StateMachine.StateTransition Winline { get; set; }

        public override string Name
        {
            get { return "CamShortcircuit"; }
        }

        public virtual void MatchTransition()
        {
            Transition(Match);
        }

        public virtual void WinlineTransition()
        {
            Transition(Winline);
        }
    }
}
