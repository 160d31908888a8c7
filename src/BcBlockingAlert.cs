/*
 * Defines the BcBlockingAlert state, which has two outgoing transitions, Match and Shortcircuit.
 * Each one is passed to the inherited Transition call by the method of the same name.
 */
using Invert.Attributes;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace{
[Name("BcBlockingAlert")] public class BcBlockingAlert : State
{
/// <summary>
/// This stays null until something assigns it, and MatchTransition passes whatever is stored here.
/// </summary>
private StateTransition _Match;  public StateTransition Match { set{ _Match= value;} get{ return _Match;}} 
private StateTransition _Shortcircuit;  public StateTransition Shortcircuit { set{ _Shortcircuit= value;} get{ return _Shortcircuit;}} 


 public override string Name { get { return "BcBlockingAlert"; } }
 
 public virtual void MatchTransition (){ Transition(Match); }
 public virtual void ShortcircuitTransition (){ Transition(Shortcircuit); }
 

}
}
