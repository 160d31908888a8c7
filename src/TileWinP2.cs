/*
 * Defines the TileWinP2 state with three outgoing transitions, Free, Block and Short. Each is
 * fired by a matching method that passes the stored transition to the inherited Transition call.
 */
using Invert.Attributes;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace{
[Name("TileWinP2")] public class TileWinP2 : State
{
/// <summary>
/// Like the other transition fields, this defaults to null until the property is set.
/// </summary>
private StateTransition _Free;  public StateTransition Free { set{ _Free= value;} get{ return _Free;}} 
private StateTransition _Block;  public StateTransition Block { set{ _Block= value;} get{ return _Block;}} 
private StateTransition _Short;  public StateTransition Short { set{ _Short= value;} get{ return _Short;}} 


 public override string Name { get { return "TileWinP2"; } }
 
 public virtual void FreeTransition (){ Transition(Free); }
 public virtual void BlockTransition (){ Transition(Block); }
 public virtual void ShortTransition (){ Transition(Short); }
 

}
}
