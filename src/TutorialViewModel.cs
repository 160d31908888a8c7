/*
 * A concrete tutorial view model that adds nothing; the constructor only forwards the event
 * aggregator, so all state, commands and serialization come from TutorialViewModelBase.
 */
namespace BlockingFiveNamespace {
    using Invert.Data;
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using UnityEngine.Events;
    using UnityEngine.UI;
    
    
    public class TutorialViewModel : TutorialViewModelBase {
        
        public TutorialViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
