/*
 * Concrete machine view model that adds nothing to its base and only forwards the event
 * aggregator.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;
using uFrame.IOC;


namespace BlockingFiveNamespace
{
    public class MachineViewModel : MachineViewModelBase
    {
        public MachineViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
