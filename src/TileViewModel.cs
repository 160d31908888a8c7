/*
 * Defines a tile view model that holds an id, row and column integers, a Vector3 position, a
 * no-touch flag, two floats named scDelay and scDuration, and two independent TileStateMachine
 * instances, plus a concrete subclass with only a constructor. Bind must run first, because it
 * creates the four command signals, the seven P wrappers and both machines, and every accessor
 * reads through them. Plain accessors forward to the Value of the matching wrapper or machine.
 * Read and Write carry both states as names and each other value under its own key. FillCommands
 * and FillProperties hand everything to the base ViewModel.
 */
using System.Collections.Generic;
using Invert.StateMachine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using BlockingFiveNamespace;
namespace BlockingFiveNamespace {
    /// <summary>
    /// The backing fields are null until Bind runs. Using TileState, TileId or any Execute method
    /// earlier throws NullReferenceException.
    /// </summary>
    public class TileViewModelBase : ViewModel {
        
        /// <summary>
        /// TileState and StateOnTouch use the same machine type but separate instances, so setting
        /// one state leaves the other unchanged.
        /// </summary>
        private TileStateMachine _TileStateProperty;
        
        private TileStateMachine _StateOnTouchProperty;
        
        private P<int> _TileIdProperty;
        
        private P<int> _TileRowProperty;
        
        private P<int> _TileColumnProperty;
        
        private P<UnityEngine.Vector3> _TilePositionProperty;
        
        private P<bool> _IsNoTouchTileProperty;
        
        /// <summary>
        /// Bind creates this under the key "scDelay", and Read and Write use the same key;
        /// scDuration follows the same pattern.
        /// </summary>
        private P<float> _scDelayProperty;
        
        private P<float> _scDurationProperty;
        
        public TileViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual TileStateMachine TileStateProperty {
            get {
                return this._TileStateProperty;
            }
            set {
                this._TileStateProperty = value;
            }
        }
        
        /// <summary>
        /// Replacing this machine changes what StateOnTouch reads. Bind and Read still use the
        /// field directly, so an override of this setter does not see those assignments.
        /// </summary>
        public virtual TileStateMachine StateOnTouchProperty {
            get {
                return this._StateOnTouchProperty;
            }
            set {
                this._StateOnTouchProperty = value;
            }
        }
        
        /// <summary>
        /// Forwards to the Value of the TileStateProperty machine. StateOnTouch does the same on
        /// its own, separate machine.
        /// </summary>
        public virtual State TileState {
            get {
                return this.TileStateProperty.Value;
            }
            set {
                this.TileStateProperty.Value = value;
            }
        }
        
        public virtual State StateOnTouch {
            get {
                return this.StateOnTouchProperty.Value;
            }
            set {
                this.StateOnTouchProperty.Value = value;
            }
        }
        
        public virtual P<int> TileIdProperty {
            get {
                return this._TileIdProperty;
            }
            set {
                this._TileIdProperty = value;
            }
        }
        
        public virtual P<int> TileRowProperty {
            get {
                return this._TileRowProperty;
            }
            set {
                this._TileRowProperty = value;
            }
        }
        
        public virtual P<int> TileColumnProperty {
            get {
                return this._TileColumnProperty;
            }
            set {
                this._TileColumnProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Vector3> TilePositionProperty {
            get {
                return this._TilePositionProperty;
            }
            set {
                this._TilePositionProperty = value;
            }
        }
        
        public virtual P<bool> IsNoTouchTileProperty {
            get {
                return this._IsNoTouchTileProperty;
            }
            set {
                this._IsNoTouchTileProperty = value;
            }
        }
        
        public virtual P<float> scDelayProperty {
            get {
                return this._scDelayProperty;
            }
            set {
                this._scDelayProperty = value;
            }
        }
        
        public virtual P<float> scDurationProperty {
            get {
                return this._scDurationProperty;
            }
            set {
                this._scDurationProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the Value of whichever wrapper TileIdProperty currently returns. The
        /// other value accessors below work the same way on their own wrappers.
        /// </summary>
        public virtual int TileId {
            get {
                return this.TileIdProperty.Value;
            }
            set {
                this.TileIdProperty.Value = value;
            }
        }
        
        public virtual int TileRow {
            get {
                return this.TileRowProperty.Value;
            }
            set {
                this.TileRowProperty.Value = value;
            }
        }
        
        public virtual int TileColumn {
            get {
                return this.TileColumnProperty.Value;
            }
            set {
                this.TileColumnProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector3 TilePosition {
            get {
                return this.TilePositionProperty.Value;
            }
            set {
                this.TilePositionProperty.Value = value;
            }
        }
        
        public virtual bool IsNoTouchTile {
            get {
                return this.IsNoTouchTileProperty.Value;
            }
            set {
                this.IsNoTouchTileProperty.Value = value;
            }
        }
        
        public virtual float scDelay {
            get {
                return this.scDelayProperty.Value;
            }
            set {
                this.scDelayProperty.Value = value;
            }
        }
        
        public virtual float scDuration {
            get {
                return this.scDurationProperty.Value;
            }
            set {
                this.scDurationProperty.Value = value;
            }
        }
        
        /// <summary>
        /// This is one of four command signals. Each is null until Bind creates it with this view
        /// model as owner.
        /// </summary>
        private Signal<DeleteCommand> _Delete;
        
        public virtual Signal<DeleteCommand> Delete {
            get {
                return this._Delete;
            }
            set {
                this._Delete = value;
            }
        }
        
        private Signal<OnTileTouchCommand> _OnTileTouch;
        
        public virtual Signal<OnTileTouchCommand> OnTileTouch {
            get {
                return this._OnTileTouch;
            }
            set {
                this._OnTileTouch = value;
            }
        }
        
        private Signal<OnTileChangeCommand> _OnTileChange;
        
        public virtual Signal<OnTileChangeCommand> OnTileChange {
            get {
                return this._OnTileChange;
            }
            set {
                this._OnTileChange = value;
            }
        }
        
        private Signal<OnShortcircuitOverCommand> _OnShortcircuitOver;
        
        public virtual Signal<OnShortcircuitOverCommand> OnShortcircuitOver {
            get {
                return this._OnShortcircuitOver;
            }
            set {
                this._OnShortcircuitOver = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first. It then creates the signals through their virtual setters, and
        /// the wrappers and both machines through their fields. Each name string here is the key
        /// Read and Write use for that value.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.Delete = new Signal<DeleteCommand>(this);
            this.OnTileTouch = new Signal<OnTileTouchCommand>(this);
            this.OnTileChange = new Signal<OnTileChangeCommand>(this);
            this.OnShortcircuitOver = new Signal<OnShortcircuitOverCommand>(this);
            this._TileIdProperty = new P<int>(this, "TileId");
            this._TileRowProperty = new P<int>(this, "TileRow");
            this._TileColumnProperty = new P<int>(this, "TileColumn");
            this._TilePositionProperty = new P<UnityEngine.Vector3>(this, "TilePosition");
            this._IsNoTouchTileProperty = new P<bool>(this, "IsNoTouchTile");
            this._scDelayProperty = new P<float>(this, "scDelay");
            this._scDurationProperty = new P<float>(this, "scDuration");
            // Both machines are built last, with distinct names, so their states are stored under
            // separate keys "TileState" and "StateOnTouch".
            this._TileStateProperty = new TileStateMachine(this, "TileState");
            this._StateOnTouchProperty = new TileStateMachine(this, "StateOnTouch");
        }
        
        /// <summary>
        /// Sends an empty DeleteCommand through the Delete signal. The other three Execute methods
        /// do the same with their own signal and command type.
        /// </summary>
        public virtual void ExecuteDelete() {
            this.Delete.OnNext(new DeleteCommand() {
                });
        }
        
        public virtual void ExecuteOnTileTouch() {
            this.OnTileTouch.OnNext(new OnTileTouchCommand() {
                });
        }
        
        public virtual void ExecuteOnTileChange() {
            this.OnTileChange.OnNext(new OnTileChangeCommand() {
                });
        }
        
        public virtual void ExecuteOnShortcircuitOver() {
            this.OnShortcircuitOver.OnNext(new OnShortcircuitOverCommand() {
                });
        }
        
        /// <summary>
        /// Reads every key Write stores, in the same order. StateOnTouch comes between TilePosition
        /// and IsNoTouchTile.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Each state is restored from its stored Name with SetState on the field, which
            // bypasses the TileState and StateOnTouch setters.
            this._TileStateProperty.SetState(stream.DeserializeString("TileState"));
            this.TileId = stream.DeserializeInt("TileId");
            this.TileRow = stream.DeserializeInt("TileRow");
            this.TileColumn = stream.DeserializeInt("TileColumn");
            this.TilePosition = stream.DeserializeVector3("TilePosition");
            this._StateOnTouchProperty.SetState(stream.DeserializeString("StateOnTouch"));
            this.IsNoTouchTile = stream.DeserializeBool("IsNoTouchTile");
            this.scDelay = stream.DeserializeFloat("scDelay");
            this.scDuration = stream.DeserializeFloat("scDuration");
        }
        
        /// <summary>
        /// Writes both machines' current state names and every wrapper value. There is no
        /// deep-serialize branch, because no tile property holds another view model.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("TileState", this.TileState.Name);
            stream.SerializeInt("TileId", this.TileId);
            stream.SerializeInt("TileRow", this.TileRow);
            stream.SerializeInt("TileColumn", this.TileColumn);
            stream.SerializeVector3("TilePosition", this.TilePosition);
            stream.SerializeString("StateOnTouch", this.StateOnTouch.Name);
            stream.SerializeBool("IsNoTouchTile", this.IsNoTouchTile);
            stream.SerializeFloat("scDelay", this.scDelay);
            stream.SerializeFloat("scDuration", this.scDuration);
        }
        
        /// <summary>
        /// Registers all four signals with ParameterType void, matching the Execute methods, which
        /// take no arguments.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Delete", this.Delete) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnTileTouch", this.OnTileTouch) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnTileChange", this.OnTileChange) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnShortcircuitOver", this.OnShortcircuitOver) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers both machines and all seven wrappers with four false flags each, in the same
        /// order Write uses.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._TileStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TileIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TileRowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TileColumnProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TilePositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StateOnTouchProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsNoTouchTileProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._scDelayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._scDurationProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds only a constructor. All state, commands and serialization come from TileViewModelBase.
    /// </summary>
    public class TileViewModel : TileViewModelBase {
        
        public TileViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
