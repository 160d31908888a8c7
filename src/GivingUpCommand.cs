/*
 * A ViewModelCommand carrying one int Argument, default 0; HUDControllerBase.GivingUpHandler
 * passes it unchanged, with the sender, to GivingUp.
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
public class GivingUpCommand : uFrame.MVVM.ViewModelCommand {
	
	private int _Argument;

	public int Argument {
		get { return _Argument; }
		set { _Argument = value; }
	}
}
}
