/*
 * Holds a time-related view model's state and commands: a state machine, three integer delays, a
 * boolean flag and ten command signals. Bind must run before any of these is used, because it is
 * the only place where the backing objects are created. Until then, the wrapper properties return
 * null and the plain-value accessors throw. Each Execute method wraps a new command object and
 * pushes it through its signal, and two of them carry an argument. Read and Write persist the
 * state's name and the four values under matching string keys, while FillCommands and
 * FillProperties list the signals and properties for the base class.
 */
namespace BlockingFiveNamespace
{
    using System.Xml.Serialization;
    using Invert.Common;
    using uFrame.Service;
    using Invert.Json;
    using System;
    using System.Collections.Generic;
    using uFrame.MVVM.Services;
    using uFrame.MVVM;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using UnityEngine;
    using EventArgs = uFrame.Kernel.EventArgs;
    
    
    public class TimeViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Null until Bind builds it under the name "TimeState", which is also the key Read and
        /// Write use for the current state.
        /// </summary>
        private TimeStateMachine _TimeStateProperty;
        
        /// <summary>
        /// This field and every P&lt;&gt; and Signal&lt;&gt; field below stay null after
        /// construction; only Bind assigns them.
        /// </summary>
        private P<int> _DelayProperty;
        
        private P<int> _DelayP1Property;
        
        private P<int> _DelayP2Property;
        
        private P<bool> _IsDelayShortcircuitProperty;
        
        private Signal<MatchstartTimeCommand> _MatchstartTime;
        
        private Signal<MoveSetTimeCommand> _MoveSetTime;
        
        private Signal<BlockingSetTimeCommand> _BlockingSetTime;
        
        private Signal<ShortcircuitSetTimeCommand> _ShortcircuitSetTime;
        
        private Signal<WinlineSetTimeCommand> _WinlineSetTime;
        
        private Signal<MatchendTimeCommand> _MatchendTime;
        
        private Signal<DelaySetupCommand> _DelaySetup;
        
        private Signal<DelayCountdownCommand> _DelayCountdown;
        
        private Signal<OnTutorialTimeCommand> _OnTutorialTime;
        
        private Signal<OnShowOptionsTimeCommand> _OnShowOptionsTime;
        
        /// <summary>
        /// Only forwards the aggregator to the base class and creates nothing itself, so the
        /// properties and signals are still null here.
        /// </summary>
        public TimeViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The setter swaps the whole machine object, whereas TimeState reads and writes the
        /// current state held inside it.
        /// </summary>
        public virtual TimeStateMachine TimeStateProperty
        {
            get
            {
                return this._TimeStateProperty;
            }
            set
            {
                this._TimeStateProperty = value;
            }
        }
        
        /// <summary>
        /// Forwards to the machine's Value, so it throws a NullReferenceException if Bind has not
        /// yet created the machine.
        /// </summary>
        public virtual Invert.StateMachine.State TimeState
        {
            get
            {
                return this.TimeStateProperty.Value;
            }
            set
            {
                this.TimeStateProperty.Value = value;
            }
        }
        
        public virtual P<int> DelayProperty
        {
            get
            {
                return this._DelayProperty;
            }
            set
            {
                this._DelayProperty = value;
            }
        }
        
        public virtual P<int> DelayP1Property
        {
            get
            {
                return this._DelayP1Property;
            }
            set
            {
                this._DelayP1Property = value;
            }
        }
        
        public virtual P<int> DelayP2Property
        {
            get
            {
                return this._DelayP2Property;
            }
            set
            {
                this._DelayP2Property = value;
            }
        }
        
        public virtual P<bool> IsDelayShortcircuitProperty
        {
            get
            {
                return this._IsDelayShortcircuitProperty;
            }
            set
            {
                this._IsDelayShortcircuitProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through DelayProperty rather than a local field, so the int lives
        /// inside the P&lt;int&gt; wrapper; the same holds for DelayP1, DelayP2 and
        /// IsDelayShortcircuit.
        /// </summary>
        public virtual int Delay
        {
            get
            {
                return this.DelayProperty.Value;
            }
            set
            {
                this.DelayProperty.Value = value;
            }
        }
        
        public virtual int DelayP1
        {
            get
            {
                return this.DelayP1Property.Value;
            }
            set
            {
                this.DelayP1Property.Value = value;
            }
        }
        
        public virtual int DelayP2
        {
            get
            {
                return this.DelayP2Property.Value;
            }
            set
            {
                this.DelayP2Property.Value = value;
            }
        }
        
        public virtual bool IsDelayShortcircuit
        {
            get
            {
                return this.IsDelayShortcircuitProperty.Value;
            }
            set
            {
                this.IsDelayShortcircuitProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Each signal setter replaces the whole signal object, and Bind overwrites all ten signals
        /// with new ones.
        /// </summary>
        public virtual Signal<MatchstartTimeCommand> MatchstartTime
        {
            get
            {
                return this._MatchstartTime;
            }
            set
            {
                this._MatchstartTime = value;
            }
        }
        
        public virtual Signal<MoveSetTimeCommand> MoveSetTime
        {
            get
            {
                return this._MoveSetTime;
            }
            set
            {
                this._MoveSetTime = value;
            }
        }
        
        public virtual Signal<BlockingSetTimeCommand> BlockingSetTime
        {
            get
            {
                return this._BlockingSetTime;
            }
            set
            {
                this._BlockingSetTime = value;
            }
        }
        
        public virtual Signal<ShortcircuitSetTimeCommand> ShortcircuitSetTime
        {
            get
            {
                return this._ShortcircuitSetTime;
            }
            set
            {
                this._ShortcircuitSetTime = value;
            }
        }
        
        public virtual Signal<WinlineSetTimeCommand> WinlineSetTime
        {
            get
            {
                return this._WinlineSetTime;
            }
            set
            {
                this._WinlineSetTime = value;
            }
        }
        
        public virtual Signal<MatchendTimeCommand> MatchendTime
        {
            get
            {
                return this._MatchendTime;
            }
            set
            {
                this._MatchendTime = value;
            }
        }
        
        public virtual Signal<DelaySetupCommand> DelaySetup
        {
            get
            {
                return this._DelaySetup;
            }
            set
            {
                this._DelaySetup = value;
            }
        }
        
        public virtual Signal<DelayCountdownCommand> DelayCountdown
        {
            get
            {
                return this._DelayCountdown;
            }
            set
            {
                this._DelayCountdown = value;
            }
        }
        
        public virtual Signal<OnTutorialTimeCommand> OnTutorialTime
        {
            get
            {
                return this._OnTutorialTime;
            }
            set
            {
                this._OnTutorialTime = value;
            }
        }
        
        public virtual Signal<OnShowOptionsTimeCommand> OnShowOptionsTime
        {
            get
            {
                return this._OnShowOptionsTime;
            }
            set
            {
                this._OnShowOptionsTime = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then builds the signals, the P&lt;&gt; wrappers and the state
        /// machine. Each call creates new objects, so values held in earlier ones can no longer be
        /// reached through these fields.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Each signal gets this view model as its owner. Bind assigns the signals through the
            // virtual setters, which an override could intercept.
            this.MatchstartTime = new Signal<MatchstartTimeCommand>(this);
            this.MoveSetTime = new Signal<MoveSetTimeCommand>(this);
            this.BlockingSetTime = new Signal<BlockingSetTimeCommand>(this);
            this.ShortcircuitSetTime = new Signal<ShortcircuitSetTimeCommand>(this);
            this.WinlineSetTime = new Signal<WinlineSetTimeCommand>(this);
            this.MatchendTime = new Signal<MatchendTimeCommand>(this);
            this.DelaySetup = new Signal<DelaySetupCommand>(this);
            this.DelayCountdown = new Signal<DelayCountdownCommand>(this);
            this.OnTutorialTime = new Signal<OnTutorialTimeCommand>(this);
            this.OnShowOptionsTime = new Signal<OnShowOptionsTimeCommand>(this);
            // The names given here match the keys in Read and Write. Unlike the signals, the
            // properties are assigned to the fields directly, so no virtual setter runs.
            _DelayProperty = new P<int>(this, "Delay");
            _DelayP1Property = new P<int>(this, "DelayP1");
            _DelayP2Property = new P<int>(this, "DelayP2");
            _IsDelayShortcircuitProperty = new P<bool>(this, "IsDelayShortcircuit");
            // The state machine is built last, under the same "TimeState" name that FillProperties
            // registers it with.
            _TimeStateProperty = new TimeStateMachine(this, "TimeState");
        }
        
        /// <summary>
        /// Each call builds a new command object, so no command instance is shared between two
        /// firings of the same signal.
        /// </summary>
        public virtual void ExecuteMatchstartTime()
        {
            this.MatchstartTime.OnNext(new MatchstartTimeCommand());
        }
        
        public virtual void ExecuteMoveSetTime()
        {
            this.MoveSetTime.OnNext(new MoveSetTimeCommand());
        }
        
        public virtual void ExecuteBlockingSetTime()
        {
            this.BlockingSetTime.OnNext(new BlockingSetTimeCommand());
        }
        
        public virtual void ExecuteShortcircuitSetTime()
        {
            this.ShortcircuitSetTime.OnNext(new ShortcircuitSetTimeCommand());
        }
        
        public virtual void ExecuteWinlineSetTime()
        {
            this.WinlineSetTime.OnNext(new WinlineSetTimeCommand());
        }
        
        public virtual void ExecuteMatchendTime()
        {
            this.MatchendTime.OnNext(new MatchendTimeCommand());
        }
        
        public virtual void ExecuteDelaySetup()
        {
            this.DelaySetup.OnNext(new DelaySetupCommand());
        }
        
        public virtual void ExecuteDelayCountdown()
        {
            this.DelayCountdown.OnNext(new DelayCountdownCommand());
        }
        
        /// <summary>
        /// The string is copied into the command's Argument as given; no check is made here, so
        /// null passes through.
        /// </summary>
        public virtual void ExecuteOnTutorialTime(string argument)
        {
            this.OnTutorialTime.OnNext(new OnTutorialTimeCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// The bool travels in the command's Argument, matching the typeof(bool) parameter type
        /// that FillCommands lists for this signal.
        /// </summary>
        public virtual void ExecuteOnShowOptionsTime(bool argument)
        {
            this.OnShowOptionsTime.OnNext(new OnShowOptionsTimeCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Reads the same keys that Write stores, and needs Bind to have run because every field is
        /// dereferenced.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The state is restored by name through SetState rather than by assigning TimeState.
            // For example, if Write stored a state whose Name is "X", Read passes "X" back to
            // SetState.
            _TimeStateProperty.SetState(stream.DeserializeString("TimeState"));
            this.Delay = stream.DeserializeInt("Delay");
            this.DelayP1 = stream.DeserializeInt("DelayP1");
            this.DelayP2 = stream.DeserializeInt("DelayP2");
            this.IsDelayShortcircuit = stream.DeserializeBool("IsDelayShortcircuit");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Only the current state's Name is written, which is the string that Read later hands
            // to SetState.
            stream.SerializeString("TimeState", this.TimeState.Name);
            stream.SerializeInt("Delay", this.Delay);
            stream.SerializeInt("DelayP1", this.DelayP1);
            stream.SerializeInt("DelayP2", this.DelayP2);
            stream.SerializeBool("IsDelayShortcircuit", this.IsDelayShortcircuit);
        }
        
        /// <summary>
        /// Adds the ten signals after the base entries. The parameter type is typeof(void) for the
        /// eight commands whose Execute method takes no argument, and typeof(string) and
        /// typeof(bool) for the other two.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("MatchstartTime", this.MatchstartTime) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("MoveSetTime", this.MoveSetTime) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BlockingSetTime", this.BlockingSetTime) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShortcircuitSetTime", this.ShortcircuitSetTime) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("WinlineSetTime", this.WinlineSetTime) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("MatchendTime", this.MatchendTime) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("DelaySetup", this.DelaySetup) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("DelayCountdown", this.DelayCountdown) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnTutorialTime", this.OnTutorialTime) {
                        ParameterType = typeof(string)});
            list.Add(new ViewModelCommandInfo("OnShowOptionsTime", this.OnShowOptionsTime) {
                        ParameterType = typeof(bool)});
        }
        
        /// <summary>
        /// Registers five entries after the base ones: the state machine and the four P&lt;&gt;
        /// wrappers. All of them use the same four false flags.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_TimeStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DelayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DelayP1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DelayP2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsDelayShortcircuitProperty, false, false, false, false));
        }
    }
}
