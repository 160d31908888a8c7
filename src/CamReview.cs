/*
 * State named CamReview whose only exit, the Menu transition property, is fired by MenuTransition
 * through the inherited Transition.
 */
namespace BlockingFiveNamespace
{
    public class CamReview : Invert.StateMachine.State
    {
        public Invert.StateMachine.StateTransition Menu { get; set; }
        
        public override string Name
        {
            get { return "CamReview"; }
        }

        public virtual void MenuTransition()
        {
            Transition(Menu);
        }
    }
}
