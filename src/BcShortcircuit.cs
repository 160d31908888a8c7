/*
 * Defines the BcShortcircuit state, whose only outgoing transition, Match, is fired through
 * MatchTransition using the inherited Transition call.
 */
using Invert.Attributes;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace{
[Name("BcShortcircuit")] public class BcShortcircuit : State
{
private StateTransition _Match;  public StateTransition Match { set{ _Match= value;} get{ return _Match;}} 


 public override string Name { get { return "BcShortcircuit"; } }
 
 public virtual void MatchTransition (){ Transition(Match); }
 

}
}
