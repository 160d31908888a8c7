/*
 * A ViewModelCommand carrying one bool Argument, false until set;
 * MenuControllerBase.OnShowOptionsMenuHandler passes it on to OnShowOptionsMenu.
 */
using UnityEngine;
using uFrame;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Commands;

namespace BlockingFiveNamespace {
public class OnShowOptionsMenuCommand : uFrame.MVVM.ViewModelCommand {
	
	private bool _Argument;

	public bool Argument {
		get { return _Argument; }
		set { _Argument = value; }
	}
}
}
