/*
 * Concrete intro view model that adds nothing to its base and only forwards the event aggregator.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;
using uFrame.IOC;


namespace BlockingFiveNamespace
{
    public class IntroViewModel : IntroViewModelBase
    {
        public IntroViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
