/*
 * Binds ten time-related commands of each TimeViewModel to overridable controller methods and
 * keeps initialized instances in the manager injected as "Time". Initialize casts the view model,
 * and InitializeTime sets each command's Action before adding it to the manager.
 * DisposingViewModel takes it out again, so TimeViewModels returns only live instances. Eight
 * handlers forward only the sending view model, while the tutorial and show-options handlers also
 * forward the command's string or bool Argument. Every target method is an empty virtual for
 * subclasses to fill.
 */
namespace BlockingFiveNamespace {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using uFrame.IOC;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    using UnityEngine;
    
    
    public class TimeControllerBase : Controller {
        
        /// <summary>
        /// Registry of time view models. InitializeTime and DisposingViewModel call it without a
        /// null check, so injection must finish first.
        /// </summary>
        private IViewModelManager _TimeViewModelManager;
        
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;
        
        public TimeControllerBase() {
        }
        
        [Inject("Time")]
        public IViewModelManager TimeViewModelManager {
            get {
                return this._TimeViewModelManager;
            }
            set {
                this._TimeViewModelManager = value;
            }
        }
        
        [Inject("Game")]
        public GameViewModel Game {
            get {
                return this._Game;
            }
            set {
                this._Game = value;
            }
        }
        
        [Inject("Match")]
        public MatchViewModel Match {
            get {
                return this._Match;
            }
            set {
                this._Match = value;
            }
        }
        
        /// <summary>
        /// This uses the same injection name "Time" as the manager property above; the two requests
        /// differ only in the type asked for.
        /// </summary>
        [Inject("Time")]
        public TimeViewModel Time {
            get {
                return this._Time;
            }
            set {
                this._Time = value;
            }
        }
        
        [Inject("GameCamera")]
        public GameCameraViewModel GameCamera {
            get {
                return this._GameCamera;
            }
            set {
                this._GameCamera = value;
            }
        }
        
        /// <summary>
        /// Lazy query over the manager. Each enumeration sees the manager's current contents and
        /// skips entries that are not TimeViewModel.
        /// </summary>
        public IEnumerable<TimeViewModel> TimeViewModels {
            get {
                return TimeViewModelManager.OfType<TimeViewModel>();
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Hard cast: a different view model type throws InvalidCastException. base.Initialize runs
        /// before the commands are bound.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeTime(((TimeViewModel)(viewModel)));
        }
        
        /// <summary>
        /// The identifier is a new GUID string, so repeated calls produce distinct ids.
        /// </summary>
        public virtual TimeViewModel CreateTime() {
            return ((TimeViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Builds a bare view model that shares this controller's EventAggregator.
        /// </summary>
        public override ViewModel CreateEmpty() {
            return new TimeViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Overrides must call this base version to keep all ten bindings and the registration.
        /// Commands are bound before Add, so every registered instance is already wired.
        /// </summary>
        public virtual void InitializeTime(TimeViewModel viewModel) {
            viewModel.MatchstartTime.Action = new System.Action<MatchstartTimeCommand>(this.MatchstartTimeHandler);
            viewModel.MoveSetTime.Action = new System.Action<MoveSetTimeCommand>(this.MoveSetTimeHandler);
            viewModel.BlockingSetTime.Action = new System.Action<BlockingSetTimeCommand>(this.BlockingSetTimeHandler);
            viewModel.ShortcircuitSetTime.Action = new System.Action<ShortcircuitSetTimeCommand>(this.ShortcircuitSetTimeHandler);
            viewModel.WinlineSetTime.Action = new System.Action<WinlineSetTimeCommand>(this.WinlineSetTimeHandler);
            viewModel.MatchendTime.Action = new System.Action<MatchendTimeCommand>(this.MatchendTimeHandler);
            viewModel.DelaySetup.Action = new System.Action<DelaySetupCommand>(this.DelaySetupHandler);
            viewModel.DelayCountdown.Action = new System.Action<DelayCountdownCommand>(this.DelayCountdownHandler);
            viewModel.OnTutorialTime.Action = new System.Action<OnTutorialTimeCommand>(this.OnTutorialTimeHandler);
            viewModel.OnShowOptionsTime.Action = new System.Action<OnShowOptionsTimeCommand>(this.OnShowOptionsTimeHandler);
            this.TimeViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Keeps TimeViewModels from returning disposed instances.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.TimeViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hooks for subclasses. viewModel is null when the command's Sender is not a
        /// TimeViewModel.
        /// </summary>
        public virtual void MatchstartTime(TimeViewModel viewModel) {
        }
        
        public virtual void MoveSetTime(TimeViewModel viewModel) {
        }
        
        public virtual void BlockingSetTime(TimeViewModel viewModel) {
        }
        
        public virtual void ShortcircuitSetTime(TimeViewModel viewModel) {
        }
        
        public virtual void WinlineSetTime(TimeViewModel viewModel) {
        }
        
        public virtual void MatchendTime(TimeViewModel viewModel) {
        }
        
        public virtual void DelaySetup(TimeViewModel viewModel) {
        }
        
        public virtual void DelayCountdown(TimeViewModel viewModel) {
        }
        
        /// <summary>
        /// As with the other handlers, 'as' yields null instead of throwing for a sender of another
        /// type.
        /// </summary>
        public virtual void MatchstartTimeHandler(MatchstartTimeCommand command) {
            this.MatchstartTime(command.Sender as TimeViewModel);
        }
        
        public virtual void MoveSetTimeHandler(MoveSetTimeCommand command) {
            this.MoveSetTime(command.Sender as TimeViewModel);
        }
        
        public virtual void BlockingSetTimeHandler(BlockingSetTimeCommand command) {
            this.BlockingSetTime(command.Sender as TimeViewModel);
        }
        
        public virtual void ShortcircuitSetTimeHandler(ShortcircuitSetTimeCommand command) {
            this.ShortcircuitSetTime(command.Sender as TimeViewModel);
        }
        
        public virtual void WinlineSetTimeHandler(WinlineSetTimeCommand command) {
            this.WinlineSetTime(command.Sender as TimeViewModel);
        }
        
        public virtual void MatchendTimeHandler(MatchendTimeCommand command) {
            this.MatchendTime(command.Sender as TimeViewModel);
        }
        
        public virtual void DelaySetupHandler(DelaySetupCommand command) {
            this.DelaySetup(command.Sender as TimeViewModel);
        }
        
        public virtual void DelayCountdownHandler(DelayCountdownCommand command) {
            this.DelayCountdown(command.Sender as TimeViewModel);
        }
        
        /// <summary>
        /// Unlike the eight handlers above, these two also pass command.Argument through. It is
        /// typed string here and bool for the show-options command.
        /// </summary>
        public virtual void OnTutorialTimeHandler(OnTutorialTimeCommand command) {
            this.OnTutorialTime(command.Sender as TimeViewModel, command.Argument);
        }
        
        public virtual void OnShowOptionsTimeHandler(OnShowOptionsTimeCommand command) {
            this.OnShowOptionsTime(command.Sender as TimeViewModel, command.Argument);
        }
        
        /// <summary>
        /// Receives the string argument of the tutorial command; empty by default.
        /// </summary>
        public virtual void OnTutorialTime(TimeViewModel viewModel, string arg) {
        }
        
        /// <summary>
        /// Receives the bool argument of the show-options command; empty by default.
        /// </summary>
        public virtual void OnShowOptionsTime(TimeViewModel viewModel, bool arg) {
        }
    }
}
