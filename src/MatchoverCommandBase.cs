/*
 * A plain class with no base type holding one string WinType, null until set; the setter stores
 * any value, null included, without checks.
 */
using UnityEngine;
using uFrame;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Commands;
using uFrame.MVVM.Events;
using uFrame.MVVM.Services;

namespace BlockingFiveNamespace {
public class MatchoverCommandBase  {
	
	private string _WinType;

	public string WinType {
		get { return _WinType; }
		set { _WinType = value; }
	}
}
}
