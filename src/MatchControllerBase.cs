/*
 * Provides the base controller for match view models in a uFrame MVVM setup, with its dependencies
 * filled in by name through the Inject attributes. When the framework initializes a view model,
 * Initialize casts it to MatchViewModel and InitializeMatch binds every command on it to a
 * handler, then registers the model with the injected manager. Each handler takes the command's
 * Sender, converts it with an `as` cast and forwards it to an empty virtual method that a subclass
 * overrides. Three commands also forward their Argument. DisposingViewModel undoes the
 * registration, so the manager tracks only live match models.
 */
namespace BlockingFiveNamespace {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using DG.Tweening;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;

    /// <summary>
    /// Base controller for matches: it holds injected shared view models, binds match commands to
    /// handlers and keeps a registry of match view models.
    /// </summary>
    public class MatchControllerBase : Controller {
        
        /// <summary>
        /// Registry of match view models. InitializeMatch adds to it and DisposingViewModel removes
        /// from it, and MatchViewModels reads from it.
        /// </summary>
        private IViewModelManager _MatchViewModelManager;
        
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;

        public MatchControllerBase() {
        }
        
        /// <summary>
        /// Resolved from the container under the key "Match". The Match property below uses the
        /// same key but asks for a MatchViewModel rather than a manager.
        /// </summary>
        [Inject("Match")]
        public IViewModelManager MatchViewModelManager {
            get {
                return this._MatchViewModelManager;
            }
            set {
                this._MatchViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Shared game view model, injected under the key "Game". Nothing in this class reads it;
        /// it is exposed for overriding subclasses.
        /// </summary>
        [Inject("Game")]
        public GameViewModel Game {
            get {
                return this._Game;
            }
            set {
                this._Game = value;
            }
        }
        
        /// <summary>
        /// A single injected match instance, separate from the per-model registry that the handlers
        /// work on.
        /// </summary>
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
        /// Injected time view model. Like Game and GameCamera, it is only stored here for
        /// subclasses to use.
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
        /// Filters the registry with OfType, so entries that are not MatchViewModel are skipped.
        /// The query is lazy and reflects the registry's contents each time it is enumerated.
        /// </summary>
        public IEnumerable<MatchViewModel> MatchViewModels {
            get {
                return MatchViewModelManager.OfType<MatchViewModel>();
            }
        }
        
        /// <summary>
        /// Adds no setup of its own. It is an override point that should keep calling base.Setup.
        /// </summary>
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// The base initialization runs first and the match wiring after it. The direct cast throws
        /// InvalidCastException if the framework passes a view model of another type.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeMatch(((MatchViewModel)(viewModel)));
        }
        
        /// <summary>
        /// This will allow you not to worry about creating the data object.
        /// </summary>
        /// <returns>
        /// Returns the view model to use.
        /// </returns>
        public virtual MatchViewModel CreateMatch() {
            // Uses a fresh GUID string as the identifier, so each call asks for a distinct
            // instance. The cast throws if Create returns something other than a MatchViewModel.
            return ((MatchViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// This will allow you not to worry about creating the view model object.
        /// </summary>
        /// <returns>
        /// Returns the view model to use.
        /// </returns>
        public override ViewModel CreateEmpty() {
            // Builds an unwired model that shares this controller's EventAggregator instance. Its
            // command handlers are bound later, in InitializeMatch.
            return new MatchViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Assigning each Action replaces any handler bound before, so an override that rebinds a
        /// command must do so after calling base. Without these bindings, executing a command would
        /// not reach the virtual hooks below.
        /// </summary>
        public virtual void InitializeMatch(MatchViewModel viewModel) {
            // Set Command Handlers 
            viewModel.MakeTiles.Action = MakeTilesHandler;
            viewModel.RemoveTiles.Action = RemoveTilesHandler;
            viewModel.OnMoveDone.Action = OnMoveDoneHandler;
            viewModel.OnCollecting.Action = OnCollectingHandler;
            viewModel.OnShortcircuit.Action = OnShortcircuitHandler;
            viewModel.SetupShortcircuit.Action = SetupShortcircuitHandler;
            viewModel.ActivateShortcircuit.Action = ActivateShortcircuitHandler;
            viewModel.StopShortcircuit.Action = StopShortcircuitHandler;
            viewModel.ScanBoard.Action = ScanBoardHandler;
            viewModel.UpdateBoard.Action = UpdateBoardHandler;
            viewModel.CheckScore.Action = CheckScoreHandler;
            viewModel.CheckWalkover.Action = CheckWalkoverHandler;
            viewModel.CheckWinline.Action = CheckWinlineHandler;
            viewModel.WaitForShortcircuit.Action = WaitForShortcircuitHandler;
            viewModel.SetMatchValues.Action = SetMatchValuesHandler;
            viewModel.SetStartingPlayer.Action = SetStartingPlayerHandler;
            viewModel.SetupMatchplay.Action = SetupMatchplayHandler;
            viewModel.StartMatch.Action = StartMatchHandler;
            viewModel.ShiftTurn.Action = ShiftTurnHandler;
            viewModel.RefreshBoard.Action = RefreshBoardHandler;
            viewModel.RenewBoard.Action = RenewBoardHandler;
            viewModel.OnBlocking.Action = OnBlockingHandler;
            viewModel.OnBlockDone.Action = OnBlockDoneHandler;
            viewModel.CompileMatch.Action = CompileMatchHandler;
            viewModel.GaveupMatch.Action = GaveupMatchHandler;
            viewModel.ReviewBoard.Action = ReviewBoardHandler;
            viewModel.HideBoard.Action = HideBoardHandler;
            viewModel.OnTutorialMatch.Action = OnTutorialMatchHandler;
            viewModel.OnDelayShortcircuit.Action = OnDelayShortcircuitHandler;
            viewModel.OnShowOptionsMatch.Action = OnShowOptionsMatchHandler;
            // Registration comes last, so a model listed by MatchViewModels already has all of its
            // commands bound.
            MatchViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Removes the model from the registry when the framework disposes it, so MatchViewModels
        /// no longer returns it.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            MatchViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This hook and the other single-argument hooks that follow do nothing by default. The
        /// handlers call them, and subclasses override them to supply the match behavior.
        /// </summary>
        public virtual void MakeTiles(MatchViewModel viewModel) {
        }
        
        public virtual void RemoveTiles(MatchViewModel viewModel) {
        }
        
        public virtual void OnMoveDone(MatchViewModel viewModel) {
        }
        
        public virtual void OnCollecting(MatchViewModel viewModel) {
        }
        
        public virtual void OnShortcircuit(MatchViewModel viewModel) {
        }
        
        public virtual void SetupShortcircuit(MatchViewModel viewModel) {
        }
        
        public virtual void ActivateShortcircuit(MatchViewModel viewModel) {
        }
        
        public virtual void StopShortcircuit(MatchViewModel viewModel) {
        }
        
        public virtual void ScanBoard(MatchViewModel viewModel) {
        }
        
        public virtual void UpdateBoard(MatchViewModel viewModel) {
        }
        
        public virtual void CheckScore(MatchViewModel viewModel) {
        }
        
        public virtual void CheckWalkover(MatchViewModel viewModel) {
        }
        
        public virtual void CheckWinline(MatchViewModel viewModel) {
        }
        
        public virtual void WaitForShortcircuit(MatchViewModel viewModel) {
        }
        
        public virtual void SetMatchValues(MatchViewModel viewModel) {
        }
        
        public virtual void SetStartingPlayer(MatchViewModel viewModel) {
        }
        
        public virtual void SetupMatchplay(MatchViewModel viewModel) {
        }
        
        public virtual void StartMatch(MatchViewModel viewModel) {
        }
        
        public virtual void ShiftTurn(MatchViewModel viewModel) {
        }
        
        public virtual void RefreshBoard(MatchViewModel viewModel) {
        }
        
        public virtual void RenewBoard(MatchViewModel viewModel) {
        }
        
        /// <summary>
        /// Default blocking hooks do nothing. OnBlocking and OnBlockDone are reached through their
        /// own commands, and they are not called from each other here.
        /// </summary>
        public virtual void OnBlocking(MatchViewModel viewModel) {
        }
        
        public virtual void OnBlockDone(MatchViewModel viewModel) {
        }
        
        /// <summary>
        /// Reached through the GaveupMatch command. It does nothing unless overridden.
        /// </summary>
        public virtual void GaveupMatch(MatchViewModel viewModel) {
        }
        
        public virtual void ReviewBoard(MatchViewModel viewModel) {
        }
        
        public virtual void HideBoard(MatchViewModel viewModel) {
        }
        
        /// <summary>
        /// Reached through the OnDelayShortcircuit command, separately from the other short-circuit
        /// hooks. It does nothing unless overridden.
        /// </summary>
        public virtual void OnDelayShortcircuit(MatchViewModel viewModel) {
        }
        
        /// <summary>
        /// Every handler follows this pattern. The `as` cast yields null when Sender is not a
        /// MatchViewModel, and the hook then receives null instead of an exception being thrown, so
        /// an override should check for null if commands can come from other senders.
        /// </summary>
        public virtual void MakeTilesHandler(MakeTilesCommand command) {
            this.MakeTiles((command.Sender as MatchViewModel));
        }
        
        public virtual void RemoveTilesHandler(RemoveTilesCommand command) {
            this.RemoveTiles((command.Sender as MatchViewModel));
        }
        
        public virtual void OnMoveDoneHandler(OnMoveDoneCommand command) {
            this.OnMoveDone((command.Sender as MatchViewModel));
        }
        
        public virtual void OnCollectingHandler(OnCollectingCommand command) {
            this.OnCollecting((command.Sender as MatchViewModel));
        }
        
        public virtual void OnShortcircuitHandler(OnShortcircuitCommand command) {
            this.OnShortcircuit((command.Sender as MatchViewModel));
        }
        
        public virtual void SetupShortcircuitHandler(SetupShortcircuitCommand command) {
            this.SetupShortcircuit((command.Sender as MatchViewModel));
        }
        
        public virtual void ActivateShortcircuitHandler(ActivateShortcircuitCommand command) {
            this.ActivateShortcircuit((command.Sender as MatchViewModel));
        }
        
        public virtual void StopShortcircuitHandler(StopShortcircuitCommand command) {
            this.StopShortcircuit((command.Sender as MatchViewModel));
        }
        
        public virtual void ScanBoardHandler(ScanBoardCommand command) {
            this.ScanBoard((command.Sender as MatchViewModel));
        }
        
        public virtual void UpdateBoardHandler(UpdateBoardCommand command) {
            this.UpdateBoard((command.Sender as MatchViewModel));
        }
        
        public virtual void CheckScoreHandler(CheckScoreCommand command) {
            this.CheckScore((command.Sender as MatchViewModel));
        }
        
        public virtual void CheckWalkoverHandler(CheckWalkoverCommand command) {
            this.CheckWalkover((command.Sender as MatchViewModel));
        }
        
        public virtual void CheckWinlineHandler(CheckWinlineCommand command) {
            this.CheckWinline((command.Sender as MatchViewModel));
        }
        
        public virtual void WaitForShortcircuitHandler(WaitForShortcircuitCommand command) {
            this.WaitForShortcircuit((command.Sender as MatchViewModel));
        }
        
        public virtual void SetMatchValuesHandler(SetMatchValuesCommand command) {
            this.SetMatchValues((command.Sender as MatchViewModel));
        }
        
        public virtual void SetStartingPlayerHandler(SetStartingPlayerCommand command) {
            this.SetStartingPlayer((command.Sender as MatchViewModel));
        }
        
        public virtual void SetupMatchplayHandler(SetupMatchplayCommand command) {
            this.SetupMatchplay((command.Sender as MatchViewModel));
        }
        
        public virtual void StartMatchHandler(StartMatchCommand command) {
            this.StartMatch((command.Sender as MatchViewModel));
        }
        
        public virtual void ShiftTurnHandler(ShiftTurnCommand command) {
            this.ShiftTurn((command.Sender as MatchViewModel));
        }
        
        public virtual void RefreshBoardHandler(RefreshBoardCommand command) {
            this.RefreshBoard((command.Sender as MatchViewModel));
        }
        
        public virtual void RenewBoardHandler(RenewBoardCommand command) {
            this.RenewBoard((command.Sender as MatchViewModel));
        }
        
        public virtual void OnBlockingHandler(OnBlockingCommand command) {
            this.OnBlocking((command.Sender as MatchViewModel));
        }
        
        public virtual void OnBlockDoneHandler(OnBlockDoneCommand command) {
            this.OnBlockDone((command.Sender as MatchViewModel));
        }
        
        /// <summary>
        /// One of the three handlers that pass the command's Argument; here it is a WinModes value
        /// forwarded to CompileMatch.
        /// </summary>
        public virtual void CompileMatchHandler(CompileMatchCommand command) {
            this.CompileMatch((command.Sender as MatchViewModel), command.Argument);
        }
        
        public virtual void GaveupMatchHandler(GaveupMatchCommand command) {
            this.GaveupMatch((command.Sender as MatchViewModel));
        }
        
        public virtual void ReviewBoardHandler(ReviewBoardCommand command) {
            this.ReviewBoard((command.Sender as MatchViewModel));
        }
        
        public virtual void HideBoardHandler(HideBoardCommand command) {
            this.HideBoard((command.Sender as MatchViewModel));
        }
        
        /// <summary>
        /// Forwards the command's string Argument unchanged. Null or empty values reach the hook as
        /// they are.
        /// </summary>
        public virtual void OnTutorialMatchHandler(OnTutorialMatchCommand command) {
            this.OnTutorialMatch((command.Sender as MatchViewModel), command.Argument);
        }
        
        public virtual void OnDelayShortcircuitHandler(OnDelayShortcircuitCommand command) {
            this.OnDelayShortcircuit((command.Sender as MatchViewModel));
        }
        
        /// <summary>
        /// Forwards the command's bool Argument to OnShowOptionsMatch.
        /// </summary>
        public virtual void OnShowOptionsMatchHandler(OnShowOptionsMatchCommand command) {
            this.OnShowOptionsMatch((command.Sender as MatchViewModel), command.Argument);
        }
        
        /// <summary>
        /// Receives the WinModes argument from CompileMatchHandler. The base version ignores both
        /// parameters.
        /// </summary>
        public virtual void CompileMatch(MatchViewModel viewModel, WinModes arg) {
        }
        
        /// <summary>
        /// Default tutorial hook. It receives the string argument from OnTutorialMatchHandler and
        /// does nothing with it.
        /// </summary>
        public virtual void OnTutorialMatch(MatchViewModel viewModel, string arg) {
        }
        
        /// <summary>
        /// Default options hook. It receives the bool argument from OnShowOptionsMatchHandler and
        /// does nothing unless overridden.
        /// </summary>
        public virtual void OnShowOptionsMatch(MatchViewModel viewModel, bool arg) {
        }
    }
}
