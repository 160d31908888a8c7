/*
 * A concrete time view model that adds nothing to TimeViewModelBase and only passes the event
 * aggregator to its constructor.
 */
namespace BlockingFiveNamespace
{
    using Invert.Common;
    using uFrame.Service;
    using Invert.Json;
    using uFrame.MVVM.Services;
    using uFrame.MVVM;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    
    
    public class TimeViewModel : TimeViewModelBase
    {
        
        public TimeViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
