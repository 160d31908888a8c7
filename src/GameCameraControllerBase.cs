/*
 * Binds each camera view model's commands to overridable methods and keeps a registry of live
 * camera view models. Initialize casts the incoming view model, and InitializeGameCamera points
 * each of its nine command actions at a handler here before adding it to the injected manager.
 * DisposingViewModel takes it out again. A raised command flows from its Action into the matching
 * handler, which turns the sender back into a GameCameraViewModel and calls a virtual hook. Every
 * hook is empty, so behaviour comes only from subclass overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using uFrame.IOC;

namespace BlockingFiveNamespace {
    public class GameCameraControllerBase : Controller {
        
        private IViewModelManager _GameCameraViewModelManager;
        
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;
        
        /// <summary>
        /// Resolved under the name "GameCamera". It must be set before any view model is
        /// initialized or disposed, because InitializeGameCamera, DisposingViewModel and
        /// GameCameraViewModels all dereference it without a null check.
        /// </summary>
        [InjectAttribute("GameCamera")]
        public IViewModelManager GameCameraViewModelManager {
            get {
                return this._GameCameraViewModelManager;
            }
            set {
                this._GameCameraViewModelManager = value;
            }
        }
        
        [InjectAttribute("Game")]
        public GameViewModel Game {
            get {
                return this._Game;
            }
            set {
                this._Game = value;
            }
        }
        
        [InjectAttribute("Match")]
        public MatchViewModel Match {
            get {
                return this._Match;
            }
            set {
                this._Match = value;
            }
        }
        
        [InjectAttribute("Time")]
        public TimeViewModel Time {
            get {
                return this._Time;
            }
            set {
                this._Time = value;
            }
        }
        
        [InjectAttribute("GameCamera")]
        public GameCameraViewModel GameCamera {
            get {
                return this._GameCamera;
            }
            set {
                this._GameCamera = value;
            }
        }
        
        /// <summary>
        /// OfType is deferred, so each enumeration reads the manager's current contents and skips
        /// entries that are not GameCameraViewModel.
        /// </summary>
        public IEnumerable<GameCameraViewModel> GameCameraViewModels {
            get {
                return this.GameCameraViewModelManager.OfType<GameCameraViewModel>();
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Base initialization runs before the camera wiring. The cast throws InvalidCastException
        /// for any view model that is not a GameCameraViewModel.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeGameCamera(((GameCameraViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Each call hands a new GUID string to the inherited Create as the identifier, so repeated
        /// calls request distinct instances.
        /// </summary>
        public virtual GameCameraViewModel CreateGameCamera() {
            return ((GameCameraViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new GameCameraViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Each assignment replaces whatever delegate the command held before with the handler of
        /// the same name.
        /// </summary>
        public virtual void InitializeGameCamera(GameCameraViewModel viewModel) {
            viewModel.MenuCamera.Action = this.MenuCameraHandler;
            viewModel.MatchintroCamera.Action = this.MatchintroCameraHandler;
            viewModel.MatchCamera.Action = this.MatchCameraHandler;
            viewModel.ShortcircuitCamera.Action = this.ShortcircuitCameraHandler;
            viewModel.WinlineCamera.Action = this.WinlineCameraHandler;
            viewModel.ReviewCamera.Action = this.ReviewCameraHandler;
            viewModel.OnMoveCamera.Action = this.OnMoveCameraHandler;
            viewModel.OnTutorialCamera.Action = this.OnTutorialCameraHandler;
            viewModel.LongDragDetected.Action = this.LongDragDetectedHandler;
            // Registration comes after all nine commands are wired, so GameCameraViewModels only
            // lists view models that are already routed here.
            this.GameCameraViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Base disposal runs first, so the view model stays listed in the manager while that
        /// cleanup executes.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.GameCameraViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hooks that receive the sender passed on by their handlers.
        /// </summary>
        public virtual void MenuCamera(GameCameraViewModel viewModel) {
        }
        
        public virtual void MatchintroCamera(GameCameraViewModel viewModel) {
        }
        
        public virtual void MatchCamera(GameCameraViewModel viewModel) {
        }
        
        public virtual void ShortcircuitCamera(GameCameraViewModel viewModel) {
        }
        
        public virtual void WinlineCamera(GameCameraViewModel viewModel) {
        }
        
        public virtual void ReviewCamera(GameCameraViewModel viewModel) {
        }
        
        public virtual void OnMoveCamera(GameCameraViewModel viewModel) {
        }
        
        public virtual void LongDragDetected(GameCameraViewModel viewModel) {
        }
        
        /// <summary>
        /// Every handler uses an as-cast, so a Sender that is null or of another type reaches the
        /// hook as null instead of throwing.
        /// </summary>
        public virtual void MenuCameraHandler(MenuCameraCommand command) {
            this.MenuCamera((command.Sender as GameCameraViewModel));
        }
        
        public virtual void MatchintroCameraHandler(MatchintroCameraCommand command) {
            this.MatchintroCamera((command.Sender as GameCameraViewModel));
        }
        
        public virtual void MatchCameraHandler(MatchCameraCommand command) {
            this.MatchCamera((command.Sender as GameCameraViewModel));
        }
        
        public virtual void ShortcircuitCameraHandler(ShortcircuitCameraCommand command) {
            this.ShortcircuitCamera((command.Sender as GameCameraViewModel));
        }
        
        public virtual void WinlineCameraHandler(WinlineCameraCommand command) {
            this.WinlineCamera((command.Sender as GameCameraViewModel));
        }
        
        public virtual void ReviewCameraHandler(ReviewCameraCommand command) {
            this.ReviewCamera((command.Sender as GameCameraViewModel));
        }
        
        public virtual void OnMoveCameraHandler(OnMoveCameraCommand command) {
            this.OnMoveCamera((command.Sender as GameCameraViewModel));
        }
        
        /// <summary>
        /// This is the only handler that forwards a payload. The command's Argument string goes to
        /// the hook unchanged, and it is null if it was never assigned.
        /// </summary>
        public virtual void OnTutorialCameraHandler(OnTutorialCameraCommand command) {
            this.OnTutorialCamera((command.Sender as GameCameraViewModel), command.Argument);
        }
        
        public virtual void LongDragDetectedHandler(LongDragDetectedCommand command) {
            this.LongDragDetected((command.Sender as GameCameraViewModel));
        }
        
        public virtual void OnTutorialCamera(GameCameraViewModel viewModel, string arg) {
        }
    }
}
