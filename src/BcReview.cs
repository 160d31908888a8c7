/*
 * Defines the BcReview state with one outgoing transition, Menu, which MenuTransition passes to
 * the inherited Transition method.
 */
using Invert.Attributes;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace{
[Name("BcReview")] public class BcReview : State
{
private StateTransition _Menu;  public StateTransition Menu { set{ _Menu= value;} get{ return _Menu;}} 


 public override string Name { get { return "BcReview"; } }
 
 public virtual void MenuTransition (){ Transition(Menu); }
 

}
}
