/*
 * State named CamMenu that can leave for Matchintro or Review. Each wrapper method passes its
 * settable transition property to the inherited Transition call.
 */
namespace BlockingFiveNamespace
{
    public class CamMenu : Invert.StateMachine.State
    {
        public Invert.StateMachine.StateTransition Matchintro { get; set; }

        public Invert.StateMachine.StateTransition Review { get; set; }

        public override string Name
        {
            get { return "CamMenu"; }
        }

        public virtual void MatchintroTransition()
        {
            Transition(Matchintro);
        }

        public virtual void ReviewTransition()
        {
            Transition(Review);
        }
    }
}
