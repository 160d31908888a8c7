/*
 * Defines the BcIdle state with one outgoing transition, Intro, which IntroTransition passes to
 * the inherited Transition method.
 */
using Invert.Attributes;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace{
[Name("BcIdle")] public class BcIdle : State
{
private StateTransition _Intro;  public StateTransition Intro { set{ _Intro= value;} get{ return _Intro;}} 


 public override string Name { get { return "BcIdle"; } }
 
 public virtual void IntroTransition (){ Transition(Intro); }
 

}
}
