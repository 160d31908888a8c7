/*
 * Derives from the empty GiveupEventBase and adds nothing, so a GiveupEvent instance holds no
 * data.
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
public class GiveupEvent : GiveupEventBase  {
	
}
}
