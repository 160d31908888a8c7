/*
 * Defines the BcTimeWarning state with four outgoing transitions: Match, Shortcircuit,
 * BlockingAlert and Menu. Each method passes its property's current value to the inherited
 * Transition method.
 */
using Invert.Attributes;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace{
[Name("BcTimeWarning")] public class BcTimeWarning : State
{
private StateTransition _Match;  public StateTransition Match { set{ _Match= value;} get{ return _Match;}} 
private StateTransition _Shortcircuit;  public StateTransition Shortcircuit { set{ _Shortcircuit= value;} get{ return _Shortcircuit;}} 
private StateTransition _BlockingAlert;  public StateTransition BlockingAlert { set{ _BlockingAlert= value;} get{ return _BlockingAlert;}} 
private StateTransition _Menu;  public StateTransition Menu { set{ _Menu= value;} get{ return _Menu;}} 


 public override string Name { get { return "BcTimeWarning"; } }
 
 /// <summary>
 /// These methods are virtual, so a subclass can override one to add work before the transition or
 /// replace it.
 /// </summary>
 public virtual void MatchTransition (){ Transition(Match); }
 public virtual void ShortcircuitTransition (){ Transition(Shortcircuit); }
 public virtual void BlockingAlertTransition (){ Transition(BlockingAlert); }
 public virtual void MenuTransition (){ Transition(Menu); }
 

}
}
