/*
 * Binds the four tile commands (delete, touch, change, short-circuit over) of each TileViewModel
 * to overridable controller methods and tracks initialized tiles in the manager injected as
 * "Tile". Initialize casts the view model and calls InitializeTile, which sets each command's
 * Action and then adds the tile. DisposingViewModel removes it, so TileViewModels lists only live
 * tiles. Each handler turns the command's Sender back into a TileViewModel and calls an empty
 * virtual hook for subclasses to fill.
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
    
    
    public class TileControllerBase : Controller {
        
        /// <summary>
        /// Tile registry. It must be injected before Initialize or DisposingViewModel runs, because
        /// both call it without a null check.
        /// </summary>
        private IViewModelManager _TileViewModelManager;
        
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;
        
        public TileControllerBase() {
        }
        
        [Inject("Tile")]
        public IViewModelManager TileViewModelManager {
            get {
                return this._TileViewModelManager;
            }
            set {
                this._TileViewModelManager = value;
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
        /// This is re-evaluated on each enumeration, so it reflects tiles added or removed since
        /// the last read and skips entries that are not TileViewModel.
        /// </summary>
        public IEnumerable<TileViewModel> TileViewModels {
            get {
                return TileViewModelManager.OfType<TileViewModel>();
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// Throws InvalidCastException if handed a view model that is not a tile. The base setup
        /// runs before the commands are bound.
        /// </summary>
        public override void Initialize(ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializeTile(((TileViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Each call gets a fresh GUID string as its identifier. The cast throws if the base Create
        /// returns another type.
        /// </summary>
        public virtual TileViewModel CreateTile() {
            return ((TileViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty() {
            return new TileViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Overrides must call this base version to keep the bindings and registration. Without it
        /// the tile's commands would have no Action bound and the tile would be missing from
        /// TileViewModels.
        /// </summary>
        public virtual void InitializeTile(TileViewModel viewModel) {
            viewModel.Delete.Action = new System.Action<DeleteCommand>(this.DeleteHandler);
            viewModel.OnTileTouch.Action = new System.Action<OnTileTouchCommand>(this.OnTileTouchHandler);
            viewModel.OnTileChange.Action = new System.Action<OnTileChangeCommand>(this.OnTileChangeHandler);
            viewModel.OnShortcircuitOver.Action = new System.Action<OnShortcircuitOverCommand>(this.OnShortcircuitOverHandler);
            this.TileViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Keeps TileViewModels from returning disposed tiles.
        /// </summary>
        public override void DisposingViewModel(ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.TileViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty by default. The view model argument is null when the command's Sender is not a
        /// TileViewModel.
        /// </summary>
        public virtual void Delete(TileViewModel viewModel) {
        }
        
        public virtual void OnTileTouch(TileViewModel viewModel) {
        }
        
        public virtual void OnTileChange(TileViewModel viewModel) {
        }
        
        public virtual void OnShortcircuitOver(TileViewModel viewModel) {
        }
        
        /// <summary>
        /// The 'as' conversion avoids throwing on a sender of another type. Only the sender is
        /// forwarded, not any command argument.
        /// </summary>
        public virtual void DeleteHandler(DeleteCommand command) {
            this.Delete(command.Sender as TileViewModel);
        }
        
        public virtual void OnTileTouchHandler(OnTileTouchCommand command) {
            this.OnTileTouch(command.Sender as TileViewModel);
        }
        
        public virtual void OnTileChangeHandler(OnTileChangeCommand command) {
            this.OnTileChange(command.Sender as TileViewModel);
        }
        
        public virtual void OnShortcircuitOverHandler(OnShortcircuitOverCommand command) {
            this.OnShortcircuitOver(command.Sender as TileViewModel);
        }
    }
}
