/*
 * Derives from the empty ConfirmsGiveupEventBase and adds nothing, so a ConfirmsGiveupEvent
 * instance carries no data at all.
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
public class ConfirmsGiveupEvent : ConfirmsGiveupEventBase  {
	
}
}
