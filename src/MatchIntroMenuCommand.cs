/*
 * An argument-free ViewModelCommand; MenuControllerBase.MatchIntroMenuHandler passes only its
 * Sender to the MatchIntroMenu hook.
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
public class MatchIntroMenuCommand : uFrame.MVVM.ViewModelCommand {
	
}
}
