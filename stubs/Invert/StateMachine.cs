// Stand-in for Invert's state machines (Invert.StateMachine) and the attributes the states carry
// (Invert.Attributes): a state machine is a P<State> whose states and transitions are wired in Compose;
// Transition(name) follows the transition the current state maps to that trigger name, or does nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;

namespace Invert.StateMachine
{
    public abstract class State
    {
        readonly List<KeyValuePair<StateMachineTrigger, StateTransition>> _triggers = new List<KeyValuePair<StateMachineTrigger, StateTransition>>();

        public abstract string Name { get; }

        /// <summary>Set in Compose.</summary>
        public StateMachine StateMachine { get; set; }

        /// <summary>The trigger -> transition map of this state, as Compose wired it.</summary>
        public IEnumerable<KeyValuePair<StateMachineTrigger, StateTransition>> Triggers
        {
            get { return _triggers; }
        }

        public void AddTrigger(StateMachineTrigger trigger, StateTransition transition)
        {
            _triggers.Add(new KeyValuePair<StateMachineTrigger, StateTransition>(trigger, transition));
        }

        /// <summary>Follows the transition if this state is the machine's current state.</summary>
        public void Transition(StateTransition transition)
        {
            if (transition != null && StateMachine != null && StateMachine.CurrentState == this)
                StateMachine.Transition(transition);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class StateTransition
    {
        public StateTransition(string name, State from, State to)
        {
            Name = name;
            From = from;
            To = to;
        }

        public string Name { get; }
        public State From { get; }
        public State To { get; }
    }

    public class StateMachineTrigger
    {
        public StateMachineTrigger(StateMachine stateMachine, string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// Compose(states) runs in this constructor (before the derived constructor bodies), then the value is
    /// StartState. Setting Value (the view model's XState) stores any state, or null, as is and notifies.
    /// </summary>
    public class StateMachine : P<State>
    {
        public StateMachine(ViewModel owner, string propertyName) : base(owner, propertyName)
        {
            var states = new List<State>();
            Compose(states);
            States = states;
            Value = StartState;
        }

        /// <summary>Told of every state change before the machine's subscribers; the start logs them with it.</summary>
        public static Action<StateMachine> Changed;

        protected override void OnSet()
        {
            Changed?.Invoke(this);
        }

        public virtual State StartState
        {
            get { return null; }
        }

        public List<StateTransition> Transitions { get; } = new List<StateTransition>();

        public List<State> States { get; }

        public State CurrentState
        {
            get { return Value; }
        }

        /// <summary>The state before the last change.</summary>
        public State LastState
        {
            get { return LastValue; }
        }

        public virtual void Compose(List<State> states)
        {
        }

        /// <summary>Follows the transition that the current state maps to the trigger of this name; nothing if none.</summary>
        public void Transition(string name)
        {
            var current = CurrentState;
            if (current == null) return;
            var transition = current.Triggers.Where(t => t.Key != null && t.Key.Name == name).Select(t => t.Value).FirstOrDefault();
            if (transition != null) Transition(transition);
        }

        public void Transition(StateTransition transition)
        {
            if (transition != null && transition.To != null) Value = transition.To;
        }

        /// <summary>Sets the state of this name (Read restores with it); nothing if there is none.</summary>
        public void SetState(string stateName)
        {
            var state = States.FirstOrDefault(s => s.Name == stateName);
            if (state != null) Value = state;
        }
    }
}

namespace Invert.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class NameAttribute : System.Attribute
    {
        public NameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

// Namespaces the game imports without using anything from them; a type in each makes them exist.
namespace Invert.Data { internal static class NamespaceMarker { } }
namespace Invert.Json { internal static class NamespaceMarker { } }
namespace Invert.Common { internal static class NamespaceMarker { } }
namespace Invert.Core { internal static class NamespaceMarker { } }
