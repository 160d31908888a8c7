/*
 * Connects a scene object to a TimeViewModel. Serialized seed fields set its delay values and
 * shortcircuit flag at initialization, Bind subscribes the time state and the Delay property when
 * their toggles allow, and the Execute methods publish time commands. New time states are
 * dispatched by type to empty virtual hooks, and Delay changes reach an empty handler, so
 * subclasses provide what happens. Unlike the other commands, OnTutorialTime and OnShowOptionsTime
 * carry an Argument and have only argument or command overloads, with no parameterless one. Every
 * call reaches the view model through the Time property cast.
 */
using System;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using Invert.StateMachine;
using UnityEngine;
using uFrame.MVVM.Services;

namespace BlockingFiveNamespace {
    public class TimeViewBase : ViewBase {
        
        /// <summary>
        /// Seed values copied once in InitializeViewModel. Of these, only Delay is bound back to
        /// this view, so changes to DelayP1, DelayP2 or IsDelayShortcircuit reach no handler here.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _Delay;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _DelayP1;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _DelayP2;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsDelayShortcircuit;
        
        /// <summary>
        /// Only-when-changed flags handed to the matching bind call; FormerlySerializedAs loads
        /// values saved under the older lowercase-"only" names.
        /// </summary>
        [UFGroup("TimeState")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_TimeStateonlyWhenChanged")]
        protected bool _TimeStateOnlyWhenChanged;
        
        [UFGroup("Delay")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_DelayonlyWhenChanged")]
        protected bool _DelayOnlyWhenChanged;
        
        /// <summary>
        /// Bind toggles, true by default; clearing one skips that subscription entirely, so its
        /// handler is never called by a binding.
        /// </summary>
        [UFToggleGroup("TimeState")]
        [UnityEngine.HideInInspector()]
        public bool _BindTimeState = true;
        
        [UFToggleGroup("Delay")]
        [UnityEngine.HideInInspector()]
        public bool _BindDelay = true;
        
        /// <summary>
        /// Returns the fixed string "Time" instead of the base identifier, so every instance of
        /// this view reports the same identifier.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return "Time";
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(TimeViewModel);
            }
        }
        
        /// <summary>
        /// Inside this class and its subclasses the simple name Time resolves to this property, so
        /// Unity's clock must be written UnityEngine.Time. The cast throws InvalidCastException for
        /// another view model type and yields null before one is attached.
        /// </summary>
        public TimeViewModel Time {
            get {
                return (TimeViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Base initialization runs first, then the four seed copies; the cast throws if the model
        /// is not a TimeViewModel.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = (TimeViewModel)model;
            viewModel.Delay = this._Delay;
            viewModel.DelayP1 = this._DelayP1;
            viewModel.DelayP2 = this._DelayP2;
            viewModel.IsDelayShortcircuit = this._IsDelayShortcircuit;
        }
        
        /// <summary>
        /// Base binding runs first; the state and Delay subscriptions are independent, each gated
        /// by its own toggle.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindTimeState) {
                ViewBindings.BindStateProperty<State>(this, Time.TimeStateProperty, this.TimeStateChanged, _TimeStateOnlyWhenChanged);
            }
            if (_BindDelay) {
                ViewBindings.BindProperty<int>(this, Time.DelayProperty, this.DelayChanged, _DelayOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Independent type checks in declared order: a state of none of these classes triggers no
        /// hook, and a class deriving from several listed ones triggers each. Example: a TimeStop
        /// state calls only OnTimeStop.
        /// </summary>
        public virtual void TimeStateChanged(State state) {
            if (state is TimeIdle) {
                this.OnTimeIdle();
            }
            if (state is TimeMatchstart) {
                this.OnTimeMatchstart();
            }
            if (state is TimeP1Delay) {
                this.OnTimeP1Delay();
            }
            if (state is TimeP2Delay) {
                this.OnTimeP2Delay();
            }
            if (state is TimeShortcircuit) {
                this.OnTimeShortcircuit();
            }
            if (state is TimeMoveDone) {
                this.OnTimeMoveDone();
            }
            if (state is TimeMatchover) {
                this.OnTimeMatchover();
            }
            if (state is TimeStop) {
                this.OnTimeStop();
            }
            if (state is TimeBlocking) {
                this.OnTimeBlocking();
            }
            if (state is TimeWinline) {
                this.OnTimeWinline();
            }
        }
        
        /// <summary>
        /// Empty hooks, one per time state, for subclasses to override.
        /// </summary>
        public virtual void OnTimeIdle() {
        }
        
        public virtual void OnTimeMatchstart() {
        }
        
        public virtual void OnTimeP1Delay() {
        }
        
        public virtual void OnTimeP2Delay() {
        }
        
        public virtual void OnTimeShortcircuit() {
        }
        
        public virtual void OnTimeMoveDone() {
        }
        
        public virtual void OnTimeMatchover() {
        }
        
        public virtual void OnTimeStop() {
        }
        
        public virtual void OnTimeBlocking() {
        }
        
        public virtual void OnTimeWinline() {
        }
        
        /// <summary>
        /// Receives each Delay value delivered by the binding made in Bind; empty here.
        /// </summary>
        public virtual void DelayChanged(int value) {
        }
        
        /// <summary>
        /// Parameterless Execute methods publish a new command through OnNext on its command
        /// stream, with Sender set to the bound time view model.
        /// </summary>
        public virtual void ExecuteMatchstartTime() {
            Time.MatchstartTime.OnNext(new MatchstartTimeCommand() { Sender = Time });
        }
        
        public virtual void ExecuteMoveSetTime() {
            Time.MoveSetTime.OnNext(new MoveSetTimeCommand() { Sender = Time });
        }
        
        public virtual void ExecuteBlockingSetTime() {
            Time.BlockingSetTime.OnNext(new BlockingSetTimeCommand() { Sender = Time });
        }
        
        public virtual void ExecuteShortcircuitSetTime() {
            Time.ShortcircuitSetTime.OnNext(new ShortcircuitSetTimeCommand() { Sender = Time });
        }
        
        public virtual void ExecuteWinlineSetTime() {
            Time.WinlineSetTime.OnNext(new WinlineSetTimeCommand() { Sender = Time });
        }
        
        public virtual void ExecuteMatchendTime() {
            Time.MatchendTime.OnNext(new MatchendTimeCommand() { Sender = Time });
        }
        
        public virtual void ExecuteDelaySetup() {
            Time.DelaySetup.OnNext(new DelaySetupCommand() { Sender = Time });
        }
        
        public virtual void ExecuteDelayCountdown() {
            Time.DelayCountdown.OnNext(new DelayCountdownCommand() { Sender = Time });
        }
        
        /// <summary>
        /// Command overloads replace any Sender the caller set with the bound view model before
        /// publishing; a null command throws at that assignment.
        /// </summary>
        public virtual void ExecuteMatchstartTime(MatchstartTimeCommand command) {
            command.Sender = Time;
            Time.MatchstartTime.OnNext(command);
        }
        
        public virtual void ExecuteMoveSetTime(MoveSetTimeCommand command) {
            command.Sender = Time;
            Time.MoveSetTime.OnNext(command);
        }
        
        public virtual void ExecuteBlockingSetTime(BlockingSetTimeCommand command) {
            command.Sender = Time;
            Time.BlockingSetTime.OnNext(command);
        }
        
        public virtual void ExecuteShortcircuitSetTime(ShortcircuitSetTimeCommand command) {
            command.Sender = Time;
            Time.ShortcircuitSetTime.OnNext(command);
        }
        
        public virtual void ExecuteWinlineSetTime(WinlineSetTimeCommand command) {
            command.Sender = Time;
            Time.WinlineSetTime.OnNext(command);
        }
        
        public virtual void ExecuteMatchendTime(MatchendTimeCommand command) {
            command.Sender = Time;
            Time.MatchendTime.OnNext(command);
        }
        
        public virtual void ExecuteDelaySetup(DelaySetupCommand command) {
            command.Sender = Time;
            Time.DelaySetup.OnNext(command);
        }
        
        public virtual void ExecuteDelayCountdown(DelayCountdownCommand command) {
            command.Sender = Time;
            Time.DelayCountdown.OnNext(command);
        }
        
        /// <summary>
        /// Both argument-carrying commands keep the caller's Argument; only Sender is overwritten.
        /// </summary>
        public virtual void ExecuteOnTutorialTime(OnTutorialTimeCommand command) {
            command.Sender = Time;
            Time.OnTutorialTime.OnNext(command);
        }
        
        public virtual void ExecuteOnShowOptionsTime(OnShowOptionsTimeCommand command) {
            command.Sender = Time;
            Time.OnShowOptionsTime.OnNext(command);
        }
        
        /// <summary>
        /// Builds the command from a string argument; a null string is passed through unchanged as
        /// the Argument.
        /// </summary>
        public virtual void ExecuteOnTutorialTime(string arg) {
            Time.OnTutorialTime.OnNext(new OnTutorialTimeCommand() { Sender = Time, Argument = arg });
        }
        
        /// <summary>
        /// Same pattern with a bool Argument for the options command.
        /// </summary>
        public virtual void ExecuteOnShowOptionsTime(bool arg) {
            Time.OnShowOptionsTime.OnNext(new OnShowOptionsTimeCommand() { Sender = Time, Argument = arg });
        }
    }
}
