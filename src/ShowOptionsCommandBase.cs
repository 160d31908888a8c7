/*
 * A plain class with no base type holding one bool IsVisible, which reads false until a caller
 * assigns it.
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
public class ShowOptionsCommandBase  {
	
	private bool _IsVisible;

	public bool IsVisible {
		get { return _IsVisible; }
		set { _IsVisible = value; }
	}
}
}
