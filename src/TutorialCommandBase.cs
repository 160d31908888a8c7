/*
 * A plain class with no base type holding one string TutorialState, null until set; the setter
 * stores any value, null included, unchecked.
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
public class TutorialCommandBase  {
	
	private string _TutorialState;

	public string TutorialState {
		get { return _TutorialState; }
		set { _TutorialState = value; }
	}
}
}
