/*
 * A ViewModelCommand carrying one string Argument, null until set; the setter stores whatever it
 * is given without checking it.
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
public class OnMatchoverDiaCommand : uFrame.MVVM.ViewModelCommand {
	
	private string _Argument;

	public string Argument {
		get { return _Argument; }
		set { _Argument = value; }
	}
}
}
