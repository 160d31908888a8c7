/*
 * Defines the BcMenu state, whose two outgoing transitions, Match and Review, are each fired by a
 * method of the same name that calls the inherited Transition.
 */
using Invert.Attributes;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace{
[Name("BcMenu")] public class BcMenu : State
{
private StateTransition _Match;  public StateTransition Match { set{ _Match= value;} get{ return _Match;}} 
private StateTransition _Review;  public StateTransition Review { set{ _Review= value;} get{ return _Review;}} 


 public override string Name { get { return "BcMenu"; } }
 
 /// <summary>
 /// Each method passes the property's current value, so a change to the property takes effect on
 /// the next call.
 /// </summary>
 public virtual void MatchTransition (){ Transition(Match); }
 public virtual void ReviewTransition (){ Transition(Review); }
 

}
}
