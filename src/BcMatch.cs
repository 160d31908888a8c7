/*
 * Defines the BcMatch state, which has the most outgoing transitions in these files: Shortcircuit,
 * TimeWarning, BlockingAlert, Review and Winline. Each one is a settable property, and its
 * matching method passes the stored value to the inherited Transition method. A transition
 * therefore has to be assigned before its method is called, or null is passed.
 */
using Invert.Attributes;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace{
[Name("BcMatch")] public class BcMatch : State
{
private StateTransition _Shortcircuit;  public StateTransition Shortcircuit { set{ _Shortcircuit= value;} get{ return _Shortcircuit;}} 
private StateTransition _TimeWarning;  public StateTransition TimeWarning { set{ _TimeWarning= value;} get{ return _TimeWarning;}} 
private StateTransition _BlockingAlert;  public StateTransition BlockingAlert { set{ _BlockingAlert= value;} get{ return _BlockingAlert;}} 
private StateTransition _Review;  public StateTransition Review { set{ _Review= value;} get{ return _Review;}} 
private StateTransition _Winline;  public StateTransition Winline { set{ _Winline= value;} get{ return _Winline;}} 


 /// <summary>
 /// This text matches the string in the class's Name attribute, so keep the two equal when
 /// renaming.
 /// </summary>
 public override string Name { get { return "BcMatch"; } }
 
 public virtual void ShortcircuitTransition (){ Transition(Shortcircuit); }
 public virtual void TimeWarningTransition (){ Transition(TimeWarning); }
 public virtual void BlockingAlertTransition (){ Transition(BlockingAlert); }
 public virtual void ReviewTransition (){ Transition(Review); }
 public virtual void WinlineTransition (){ Transition(Winline); }
 

}
}
