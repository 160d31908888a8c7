/*
 * A plain class with no members and no base type, serving as the parent of SetupMatchEvent.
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
public class SetupMatchEventBase  {
	
}
}
