/*
 * Declares a concrete match view model that only forwards the event aggregator to
 * MatchViewModelBase and adds no members of its own.
 */
using Invert.StateMachine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using BlockingFiveNamespace;
namespace BlockingFiveNamespace {
    public class MatchViewModel : MatchViewModelBase {
        
        public MatchViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
