/*
 * State named CamIdle whose single exit, the Menu transition property, is fired by MenuTransition
 * through the inherited Transition call.
 */
namespace BlockingFiveNamespace
{
    public class CamIdle : Invert.StateMachine.State
    {
        public Invert.StateMachine.StateTransition Menu { get; set; }

        public override string Name
        {
            get { return "CamIdle"; }
        }

        public virtual void MenuTransition()
        {
            Transition(Menu);
        }
    }
}
