/*
 * Connects a scene tile object to a TileViewModel. Serialized seed fields give the view model its
 * id, row, column, position, no-touch flag and two timing values at initialization, Bind
 * subscribes the tile state when its toggle is on, and the Execute methods publish tile commands.
 * Each new tile state is dispatched by type to an empty virtual hook, so a subclass supplies what
 * happens for each tile state. All access to the view model goes through the Tile property cast,
 * so a TileViewModel must be attached before any Execute call.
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
    public class TileViewBase : ViewBase {
        
        /// <summary>
        /// Seed values copied into the view model once, in InitializeViewModel. Only the tile state
        /// is bound back to this view, so later changes to these properties reach no handler here.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _TileId;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _TileRow;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _TileColumn;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public UnityEngine.Vector3 _TilePosition;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsNoTouchTile;
        
        /// <summary>
        /// _scDelay and _scDuration are copied under the same names; this class does not read them
        /// otherwise.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public float _scDelay;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public float _scDuration;
        
        /// <summary>
        /// Passed to BindStateProperty as its only-when-changed flag; FormerlySerializedAs keeps
        /// values saved under the older field name.
        /// </summary>
        [UFGroup("TileState")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAs("_TileStateonlyWhenChanged")]
        protected bool _TileStateOnlyWhenChanged;
        
        /// <summary>
        /// Defaults to true; false means Bind makes no state subscription and no binding ever calls
        /// TileStateChanged.
        /// </summary>
        [UFToggleGroup("TileState")]
        [UnityEngine.HideInInspector()]
        public bool _BindTileState = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(TileViewModel);
            }
        }
        
        /// <summary>
        /// Casts on each access: it throws InvalidCastException for another view model type and
        /// yields null before one is attached.
        /// </summary>
        public TileViewModel Tile {
            get {
                return (TileViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Base initialization runs before the copies; the cast throws if the model handed over is
        /// not a TileViewModel.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = (TileViewModel)model;
            viewModel.TileId = this._TileId;
            viewModel.TileRow = this._TileRow;
            viewModel.TileColumn = this._TileColumn;
            viewModel.TilePosition = this._TilePosition;
            viewModel.IsNoTouchTile = this._IsNoTouchTile;
            viewModel.scDelay = this._scDelay;
            viewModel.scDuration = this._scDuration;
        }
        
        public override void Bind() {
            base.Bind();
            if (_BindTileState) {
                ViewBindings.BindStateProperty<State>(this, Tile.TileStateProperty, this.TileStateChanged, _TileStateOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Independent type checks in declared order: a state matching no listed class calls no
        /// hook, and one deriving from several listed classes calls each of their hooks. Example: a
        /// TileP2 state calls only OnTileP2.
        /// </summary>
        public virtual void TileStateChanged(State state) {
            if (state is TileFree) {
                this.OnTileFree();
            }
            if (state is TileBlock) {
                this.OnTileBlock();
            }
            if (state is TileShort) {
                this.OnTileShort();
            }
            if (state is TileActiveBlock) {
                this.OnTileActiveBlock();
            }
            if (state is TileActiveShort) {
                this.OnTileActiveShort();
            }
            if (state is TileP1) {
                this.OnTileP1();
            }
            if (state is TileP2) {
                this.OnTileP2();
            }
            if (state is TileShortcircuit) {
                this.OnTileShortcircuit();
            }
            if (state is TileBlocked) {
                this.OnTileBlocked();
            }
            if (state is TileWinP1) {
                this.OnTileWinP1();
            }
            if (state is TileWinP2) {
                this.OnTileWinP2();
            }
        }
        
        /// <summary>
        /// Empty state hooks for subclasses to override.
        /// </summary>
        public virtual void OnTileFree() {
        }
        
        public virtual void OnTileBlock() {
        }
        
        public virtual void OnTileShort() {
        }
        
        public virtual void OnTileActiveBlock() {
        }
        
        public virtual void OnTileActiveShort() {
        }
        
        public virtual void OnTileP1() {
        }
        
        public virtual void OnTileP2() {
        }
        
        public virtual void OnTileShortcircuit() {
        }
        
        public virtual void OnTileBlocked() {
        }
        
        public virtual void OnTileWinP1() {
        }
        
        public virtual void OnTileWinP2() {
        }
        
        /// <summary>
        /// Parameterless commands are created with Sender set to the bound tile view model and
        /// pushed with OnNext into that tile's own command stream.
        /// </summary>
        public virtual void ExecuteDelete() {
            Tile.Delete.OnNext(new DeleteCommand() { Sender = Tile });
        }
        
        public virtual void ExecuteOnTileTouch() {
            Tile.OnTileTouch.OnNext(new OnTileTouchCommand() { Sender = Tile });
        }
        
        public virtual void ExecuteOnTileChange() {
            Tile.OnTileChange.OnNext(new OnTileChangeCommand() { Sender = Tile });
        }
        
        public virtual void ExecuteOnShortcircuitOver() {
            Tile.OnShortcircuitOver.OnNext(new OnShortcircuitOverCommand() { Sender = Tile });
        }
        
        /// <summary>
        /// Overloads overwrite the caller's Sender with this view's tile view model before
        /// publishing; a null command throws at the assignment.
        /// </summary>
        public virtual void ExecuteDelete(DeleteCommand command) {
            command.Sender = Tile;
            Tile.Delete.OnNext(command);
        }
        
        public virtual void ExecuteOnTileTouch(OnTileTouchCommand command) {
            command.Sender = Tile;
            Tile.OnTileTouch.OnNext(command);
        }
        
        public virtual void ExecuteOnTileChange(OnTileChangeCommand command) {
            command.Sender = Tile;
            Tile.OnTileChange.OnNext(command);
        }
        
        public virtual void ExecuteOnShortcircuitOver(OnShortcircuitOverCommand command) {
            command.Sender = Tile;
            Tile.OnShortcircuitOver.OnNext(command);
        }
    }
}
