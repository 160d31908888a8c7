/*
 * A ViewModelCommand subclass with an empty body, so it carries no argument of its own.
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
public class GivingupDiaCommand : uFrame.MVVM.ViewModelCommand {
	
}
}
