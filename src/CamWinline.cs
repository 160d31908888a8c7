/*
 * State named CamWinline that leads back to Match or on to Review. Each method fires its settable
 * transition property through the inherited Transition call.
 */
namespace BlockingFiveNamespace
{
    public class CamWinline : Invert.StateMachine.State
    {
        public Invert.StateMachine.StateTransition Match { get; set; }

        public Invert.StateMachine.StateTransition Review { get; set; }

        public override string Name
        {
            get { return "CamWinline"; }
        }

        public virtual void MatchTransition()
        {
            Transition(Match);
        }

        public virtual void ReviewTransition()
        {
            Transition(Review);
        }
    }
}
