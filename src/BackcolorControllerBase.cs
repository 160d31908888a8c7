/*
 * Routes eight backcolor commands from each BackcolorViewModel to overridable controller methods
 * and keeps a registry of live view models. When the framework initializes a view model,
 * Initialize casts it and InitializeBackcolor binds each command's Action to a matching handler,
 * then adds the view model to the injected manager. DisposingViewModel removes it again, so
 * BackcolorViewModels reflects only instances that are initialized and not yet disposed. Each
 * handler turns the command's Sender back into a BackcolorViewModel and calls a virtual method
 * whose body here is empty, so all behavior comes from subclasses.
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
    
    
    /// <summary>
    /// Subclass this and override the empty per-command methods; the wiring, registration and
    /// creation logic below should be kept by calling the base versions.
    /// </summary>
    public class BackcolorControllerBase : Controller {
        
        /// <summary>
        /// Registry of view models resolved under the injection name "Backcolor";
        /// InitializeBackcolor writes to it, DisposingViewModel removes from it, and
        /// BackcolorViewModels reads it.
        /// </summary>
        private IViewModelManager _BackcolorViewModelManager;
        
        /// <summary>
        /// The Game, Match, Time and GameCamera fields hold view models injected by name, so
        /// overrides of the command methods can reach them.
        /// </summary>
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;
        
        public BackcolorControllerBase() {
        }
        
        /// <summary>
        /// The container must set this before any view model is initialized or disposed, since both
        /// paths call Add or Remove on it without a null check.
        /// </summary>
        [Inject("Backcolor")]
        public IViewModelManager BackcolorViewModelManager {
            get {
                return this._BackcolorViewModelManager;
            }
            set {
                this._BackcolorViewModelManager = value;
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
        /// Lazy filter: the query runs again on each enumeration against the manager's current
        /// contents and yields only BackcolorViewModel entries. It throws ArgumentNullException if
        /// the manager was never injected.
        /// </summary>
        public IEnumerable<BackcolorViewModel> BackcolorViewModels {
            get {
                return BackcolorViewModelManager.OfType<BackcolorViewModel>();
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// The direct cast throws InvalidCastException for any other ViewModel type.
        /// base.Initialize runs first, so the framework finishes its own setup before commands are
        /// bound and the view model is registered.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeBackcolor(((BackcolorViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Passes a new GUID string as the identifier, so each call gets a distinct id. The cast
        /// throws if the base Create returns a different type.
        /// </summary>
        public virtual BackcolorViewModel CreateBackcolor() {
            return ((BackcolorViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Builds a bare view model that shares this controller's EventAggregator.
        /// </summary>
        public override ViewModel CreateEmpty() {
            return new BackcolorViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Overrides should call this base version; without it the commands keep no bound Action
        /// and the view model never appears in BackcolorViewModels. Binding happens before Add, so
        /// every registered view model already has its handlers.
        /// </summary>
        public virtual void InitializeBackcolor(BackcolorViewModel viewModel) {
            viewModel.IntroBackcolor.Action = new System.Action<IntroBackcolorCommand>(this.IntroBackcolorHandler);
            viewModel.MenuBackcolor.Action = new System.Action<MenuBackcolorCommand>(this.MenuBackcolorHandler);
            viewModel.MatchBackcolor.Action = new System.Action<MatchBackcolorCommand>(this.MatchBackcolorHandler);
            viewModel.ShortcircuitBackcolor.Action = new System.Action<ShortcircuitBackcolorCommand>(this.ShortcircuitBackcolorHandler);
            viewModel.BlockingAlertBackcolor.Action = new System.Action<BlockingAlertBackcolorCommand>(this.BlockingAlertBackcolorHandler);
            viewModel.TimeWarningBackcolor.Action = new System.Action<TimeWarningBackcolorCommand>(this.TimeWarningBackcolorHandler);
            viewModel.ReviewBackcolor.Action = new System.Action<ReviewBackcolorCommand>(this.ReviewBackcolorHandler);
            viewModel.WinlineBackcolor.Action = new System.Action<WinlineBackcolorCommand>(this.WinlineBackcolorHandler);
            this.BackcolorViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Removing here stops BackcolorViewModels from yielding a view model after disposal; the
        /// removal runs after the base cleanup.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.BackcolorViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// These are empty hooks, one per command. Each receives the view model that sent the
        /// command, or null when the sender is not a BackcolorViewModel.
        /// </summary>
        public virtual void IntroBackcolor(BackcolorViewModel viewModel) {
        }
        
        public virtual void MenuBackcolor(BackcolorViewModel viewModel) {
        }
        
        public virtual void MatchBackcolor(BackcolorViewModel viewModel) {
        }
        
        public virtual void ShortcircuitBackcolor(BackcolorViewModel viewModel) {
        }
        
        public virtual void BlockingAlertBackcolor(BackcolorViewModel viewModel) {
        }
        
        public virtual void TimeWarningBackcolor(BackcolorViewModel viewModel) {
        }
        
        public virtual void ReviewBackcolor(BackcolorViewModel viewModel) {
        }
        
        public virtual void WinlineBackcolor(BackcolorViewModel viewModel) {
        }
        
        /// <summary>
        /// Handlers use 'as' rather than a cast, so a sender of another type reaches the hook as
        /// null instead of throwing. Only the sender is forwarded; no command argument is passed
        /// on.
        /// </summary>
        public virtual void IntroBackcolorHandler(IntroBackcolorCommand command) {
            this.IntroBackcolor(command.Sender as BackcolorViewModel);
        }
        
        public virtual void MenuBackcolorHandler(MenuBackcolorCommand command) {
            this.MenuBackcolor(command.Sender as BackcolorViewModel);
        }
        
        public virtual void MatchBackcolorHandler(MatchBackcolorCommand command) {
            this.MatchBackcolor(command.Sender as BackcolorViewModel);
        }
        
        public virtual void ShortcircuitBackcolorHandler(ShortcircuitBackcolorCommand command) {
            this.ShortcircuitBackcolor(command.Sender as BackcolorViewModel);
        }
        
        public virtual void BlockingAlertBackcolorHandler(BlockingAlertBackcolorCommand command) {
            this.BlockingAlertBackcolor(command.Sender as BackcolorViewModel);
        }
        
        public virtual void TimeWarningBackcolorHandler(TimeWarningBackcolorCommand command) {
            this.TimeWarningBackcolor(command.Sender as BackcolorViewModel);
        }
        
        public virtual void ReviewBackcolorHandler(ReviewBackcolorCommand command) {
            this.ReviewBackcolor(command.Sender as BackcolorViewModel);
        }
        
        public virtual void WinlineBackcolorHandler(WinlineBackcolorCommand command) {
            this.WinlineBackcolor(command.Sender as BackcolorViewModel);
        }
    }
}
