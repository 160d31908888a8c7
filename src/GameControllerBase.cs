/*
 * Connects a game view model's three commands to overridable methods and tracks live game view
 * models. Initialize casts the incoming view model, and InitializeGame points the StartIntro,
 * MatchGame and MenuGame actions at this class's handlers before adding it to the injected
 * manager. DisposingViewModel removes it. Each handler turns the command's sender back into a
 * GameViewModel and calls an empty virtual method, so behaviour comes only from subclass
 * overrides. The same four view models are injected here as in GameCameraControllerBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using uFrame.IOC;

namespace BlockingFiveNamespace {
    public class GameControllerBase : Controller {
        
        private IViewModelManager _GameViewModelManager;
        
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;
        
        /// <summary>
        /// Must be injected before Initialize, DisposingViewModel or GameViewModels runs, since
        /// each dereferences it without a null check.
        /// </summary>
        [InjectAttribute("Game")]
        public IViewModelManager GameViewModelManager {
            get {
                return this._GameViewModelManager;
            }
            set {
                this._GameViewModelManager = value;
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
        /// entries of other types.
        /// </summary>
        public IEnumerable<GameViewModel> GameViewModels {
            get {
                return this.GameViewModelManager.OfType<GameViewModel>();
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if anything other than a GameViewModel is passed
        /// in.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeGame(((GameViewModel)(viewModel)));
        }
        
        /// <summary>
        /// A new GUID string is used as the identifier on each call, so repeated calls request
        /// separate instances.
        /// </summary>
        public virtual GameViewModel CreateGame() {
            return ((GameViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new GameViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Actions are assigned before Add, so a registered view model already has all three
        /// commands routed to this controller.
        /// </summary>
        public virtual void InitializeGame(GameViewModel viewModel) {
            viewModel.StartIntro.Action = this.StartIntroHandler;
            viewModel.MatchGame.Action = this.MatchGameHandler;
            viewModel.MenuGame.Action = this.MenuGameHandler;
            this.GameViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Base disposal completes before the view model is removed from the manager.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.GameViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hooks. The view model they receive is null when a command's Sender is not a
        /// GameViewModel, because the handlers use an as-cast.
        /// </summary>
        public virtual void StartIntro(GameViewModel viewModel) {
        }
        
        public virtual void MatchGame(GameViewModel viewModel) {
        }
        
        public virtual void MenuGame(GameViewModel viewModel) {
        }
        
        public virtual void StartIntroHandler(StartIntroCommand command) {
            this.StartIntro((command.Sender as GameViewModel));
        }
        
        public virtual void MatchGameHandler(MatchGameCommand command) {
            this.MatchGame((command.Sender as GameViewModel));
        }
        
        public virtual void MenuGameHandler(MenuGameCommand command) {
            this.MenuGame((command.Sender as GameViewModel));
        }
    }
}
