/*
 * Defines a view model that holds backcolor settings, one state machine and eight commands that
 * take no arguments, plus a concrete subclass that adds only a constructor. Bind must run before
 * any other member is used, because it creates every signal, every P wrapper and the state machine
 * that the accessors read and write through. Plain accessors such as IntroSteps and GameCam
 * forward to the Value of the wrapper returned by the matching ...Property accessor. Read and
 * Write move the same keys through an ISerializerStream. FillCommands and FillProperties hand the
 * signals and wrappers to the base ViewModel.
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
    /// The backing fields stay null until Bind runs. Reading IntroSteps, BackcolorState or any
    /// other value accessor earlier dereferences a null wrapper and throws NullReferenceException.
    /// </summary>
    public class BackcolorViewModelBase : ViewModel {
        
        /// <summary>
        /// Bind creates this with the name "BackcolorState". Read and Write use the same string as
        /// the key for the serialized state.
        /// </summary>
        private BackcolorStateMachine _BackcolorStateProperty;
        
        private P<int> _IntroStepsProperty;
        
        private P<bool> _IsP1BackcolorProperty;
        
        private P<float> _BackcolorFadeTimeProperty;
        
        private P<bool> _IsShortcircuitActiveProperty;
        
        /// <summary>
        /// This is the only property here that holds another view model. Read and Write move it
        /// only on deep-serializing streams, and FillProperties registers it with its first flag
        /// set to true.
        /// </summary>
        private P<BlockingFiveNamespace.GameCameraViewModel> _GameCamProperty;
        
        private P<float> _TimeWarningActivatorProperty;
        
        private P<UnityEngine.Vector2> _ShortcircuitActivatorProperty;
        
        /// <summary>
        /// Only forwards the event aggregator to ViewModel. No signals, wrappers or state machine
        /// exist yet; Bind creates them.
        /// </summary>
        public BackcolorViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Replacing the machine through this setter changes the object that BackcolorState reads.
        /// Bind and Read use the field directly, so an override of this setter does not see those
        /// assignments.
        /// </summary>
        public virtual BackcolorStateMachine BackcolorStateProperty {
            get {
                return this._BackcolorStateProperty;
            }
            set {
                this._BackcolorStateProperty = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the machine's current state through its Value. This throws
        /// NullReferenceException before Bind, because the machine is still null then.
        /// </summary>
        public virtual State BackcolorState {
            get {
                return this.BackcolorStateProperty.Value;
            }
            set {
                this.BackcolorStateProperty.Value = value;
            }
        }
        
        public virtual P<int> IntroStepsProperty {
            get {
                return this._IntroStepsProperty;
            }
            set {
                this._IntroStepsProperty = value;
            }
        }
        
        public virtual P<bool> IsP1BackcolorProperty {
            get {
                return this._IsP1BackcolorProperty;
            }
            set {
                this._IsP1BackcolorProperty = value;
            }
        }
        
        public virtual P<float> BackcolorFadeTimeProperty {
            get {
                return this._BackcolorFadeTimeProperty;
            }
            set {
                this._BackcolorFadeTimeProperty = value;
            }
        }
        
        public virtual P<bool> IsShortcircuitActiveProperty {
            get {
                return this._IsShortcircuitActiveProperty;
            }
            set {
                this._IsShortcircuitActiveProperty = value;
            }
        }
        
        public virtual P<BlockingFiveNamespace.GameCameraViewModel> GameCamProperty {
            get {
                return this._GameCamProperty;
            }
            set {
                this._GameCamProperty = value;
            }
        }
        
        public virtual P<float> TimeWarningActivatorProperty {
            get {
                return this._TimeWarningActivatorProperty;
            }
            set {
                this._TimeWarningActivatorProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Vector2> ShortcircuitActivatorProperty {
            get {
                return this._ShortcircuitActivatorProperty;
            }
            set {
                this._ShortcircuitActivatorProperty = value;
            }
        }
        
        /// <summary>
        /// Works on the Value of whichever wrapper IntroStepsProperty currently returns, not on the
        /// field. Replacing IntroStepsProperty therefore changes what this accessor reaches, and
        /// the other value accessors below behave the same way.
        /// </summary>
        public virtual int IntroSteps {
            get {
                return this.IntroStepsProperty.Value;
            }
            set {
                this.IntroStepsProperty.Value = value;
            }
        }
        
        public virtual bool IsP1Backcolor {
            get {
                return this.IsP1BackcolorProperty.Value;
            }
            set {
                this.IsP1BackcolorProperty.Value = value;
            }
        }
        
        public virtual float BackcolorFadeTime {
            get {
                return this.BackcolorFadeTimeProperty.Value;
            }
            set {
                this.BackcolorFadeTimeProperty.Value = value;
            }
        }
        
        public virtual bool IsShortcircuitActive {
            get {
                return this.IsShortcircuitActiveProperty.Value;
            }
            set {
                this.IsShortcircuitActiveProperty.Value = value;
            }
        }
        
        public virtual BlockingFiveNamespace.GameCameraViewModel GameCam {
            get {
                return this.GameCamProperty.Value;
            }
            set {
                this.GameCamProperty.Value = value;
            }
        }
        
        public virtual float TimeWarningActivator {
            get {
                return this.TimeWarningActivatorProperty.Value;
            }
            set {
                this.TimeWarningActivatorProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector2 ShortcircuitActivator {
            get {
                return this.ShortcircuitActivatorProperty.Value;
            }
            set {
                this.ShortcircuitActivatorProperty.Value = value;
            }
        }
        
        /// <summary>
        /// This is one of eight command signals. Bind creates each of them with this view model as
        /// owner, and each stays null until then.
        /// </summary>
        private Signal<IntroBackcolorCommand> _IntroBackcolor;
        
        public virtual Signal<IntroBackcolorCommand> IntroBackcolor {
            get {
                return this._IntroBackcolor;
            }
            set {
                this._IntroBackcolor = value;
            }
        }
        
        private Signal<MenuBackcolorCommand> _MenuBackcolor;
        
        public virtual Signal<MenuBackcolorCommand> MenuBackcolor {
            get {
                return this._MenuBackcolor;
            }
            set {
                this._MenuBackcolor = value;
            }
        }
        
        private Signal<MatchBackcolorCommand> _MatchBackcolor;
        
        public virtual Signal<MatchBackcolorCommand> MatchBackcolor {
            get {
                return this._MatchBackcolor;
            }
            set {
                this._MatchBackcolor = value;
            }
        }
        
        private Signal<ShortcircuitBackcolorCommand> _ShortcircuitBackcolor;
        
        public virtual Signal<ShortcircuitBackcolorCommand> ShortcircuitBackcolor {
            get {
                return this._ShortcircuitBackcolor;
            }
            set {
                this._ShortcircuitBackcolor = value;
            }
        }
        
        private Signal<BlockingAlertBackcolorCommand> _BlockingAlertBackcolor;
        
        public virtual Signal<BlockingAlertBackcolorCommand> BlockingAlertBackcolor {
            get {
                return this._BlockingAlertBackcolor;
            }
            set {
                this._BlockingAlertBackcolor = value;
            }
        }
        
        private Signal<TimeWarningBackcolorCommand> _TimeWarningBackcolor;
        
        public virtual Signal<TimeWarningBackcolorCommand> TimeWarningBackcolor {
            get {
                return this._TimeWarningBackcolor;
            }
            set {
                this._TimeWarningBackcolor = value;
            }
        }
        
        private Signal<ReviewBackcolorCommand> _ReviewBackcolor;
        
        public virtual Signal<ReviewBackcolorCommand> ReviewBackcolor {
            get {
                return this._ReviewBackcolor;
            }
            set {
                this._ReviewBackcolor = value;
            }
        }
        
        private Signal<WinlineBackcolorCommand> _WinlineBackcolor;
        
        public virtual Signal<WinlineBackcolorCommand> WinlineBackcolor {
            get {
                return this._WinlineBackcolor;
            }
            set {
                this._WinlineBackcolor = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first. It then creates the signals through their virtual setters, and
        /// the wrappers and the state machine through their fields. Each name string passed here
        /// matches the key that Read and Write use for that value, so a rename has to be made in
        /// all three places.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // The signals are assigned through the public setters, so a subclass that overrides
            // IntroBackcolor or its siblings sees these assignments.
            this.IntroBackcolor = new Signal<IntroBackcolorCommand>(this);
            this.MenuBackcolor = new Signal<MenuBackcolorCommand>(this);
            this.MatchBackcolor = new Signal<MatchBackcolorCommand>(this);
            this.ShortcircuitBackcolor = new Signal<ShortcircuitBackcolorCommand>(this);
            this.BlockingAlertBackcolor = new Signal<BlockingAlertBackcolorCommand>(this);
            this.TimeWarningBackcolor = new Signal<TimeWarningBackcolorCommand>(this);
            this.ReviewBackcolor = new Signal<ReviewBackcolorCommand>(this);
            this.WinlineBackcolor = new Signal<WinlineBackcolorCommand>(this);
            // The wrappers are stored straight into the fields, which bypasses the virtual
            // ...Property setters.
            this._IntroStepsProperty = new P<int>(this, "IntroSteps");
            this._IsP1BackcolorProperty = new P<bool>(this, "IsP1Backcolor");
            this._BackcolorFadeTimeProperty = new P<float>(this, "BackcolorFadeTime");
            this._IsShortcircuitActiveProperty = new P<bool>(this, "IsShortcircuitActive");
            this._GameCamProperty = new P<BlockingFiveNamespace.GameCameraViewModel>(this, "GameCam");
            this._TimeWarningActivatorProperty = new P<float>(this, "TimeWarningActivator");
            this._ShortcircuitActivatorProperty = new P<UnityEngine.Vector2>(this, "ShortcircuitActivator");
            // The state machine is built last. BackcolorState, Read and Write all dereference it.
            this._BackcolorStateProperty = new BackcolorStateMachine(this, "BackcolorState");
        }
        
        /// <summary>
        /// Pushes a new IntroBackcolorCommand with no fields set through the IntroBackcolor signal.
        /// This throws NullReferenceException before Bind, since the signal is still null. The
        /// other seven Execute methods follow the same pattern with their own signal and command
        /// type.
        /// </summary>
        public virtual void ExecuteIntroBackcolor() {
            this.IntroBackcolor.OnNext(new IntroBackcolorCommand() {
                });
        }
        
        public virtual void ExecuteMenuBackcolor() {
            this.MenuBackcolor.OnNext(new MenuBackcolorCommand() {
                });
        }
        
        public virtual void ExecuteMatchBackcolor() {
            this.MatchBackcolor.OnNext(new MatchBackcolorCommand() {
                });
        }
        
        public virtual void ExecuteShortcircuitBackcolor() {
            this.ShortcircuitBackcolor.OnNext(new ShortcircuitBackcolorCommand() {
                });
        }
        
        public virtual void ExecuteBlockingAlertBackcolor() {
            this.BlockingAlertBackcolor.OnNext(new BlockingAlertBackcolorCommand() {
                });
        }
        
        public virtual void ExecuteTimeWarningBackcolor() {
            this.TimeWarningBackcolor.OnNext(new TimeWarningBackcolorCommand() {
                });
        }
        
        public virtual void ExecuteReviewBackcolor() {
            this.ReviewBackcolor.OnNext(new ReviewBackcolorCommand() {
                });
        }
        
        public virtual void ExecuteWinlineBackcolor() {
            this.WinlineBackcolor.OnNext(new WinlineBackcolorCommand() {
                });
        }
        
        /// <summary>
        /// Restores every value under the same key Write stored it with, after base.Read has run.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // The state comes back as a string and is applied with SetState on the field, not
            // through the BackcolorState setter. The string must therefore be the state Name that
            // Write stored.
            this._BackcolorStateProperty.SetState(stream.DeserializeString("BackcolorState"));
            this.IntroSteps = stream.DeserializeInt("IntroSteps");
            this.IsP1Backcolor = stream.DeserializeBool("IsP1Backcolor");
            this.BackcolorFadeTime = stream.DeserializeFloat("BackcolorFadeTime");
            this.IsShortcircuitActive = stream.DeserializeBool("IsShortcircuitActive");
            // GameCam is read only when the stream deep-serializes, mirroring Write. Otherwise the
            // current GameCam is left as it is.
            if (stream.DeepSerialize) {
                this.GameCam = stream.DeserializeObject<BlockingFiveNamespace.GameCameraViewModel>("GameCam");
            }
            this.TimeWarningActivator = stream.DeserializeFloat("TimeWarningActivator");
            this.ShortcircuitActivator = stream.DeserializeVector2("ShortcircuitActivator");
        }
        
        /// <summary>
        /// Writes each value under its name key after base.Write has run. Read uses these keys.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Stores only the current state's Name. Read turns it back into a state with SetState.
            stream.SerializeString("BackcolorState", this.BackcolorState.Name);
            stream.SerializeInt("IntroSteps", this.IntroSteps);
            stream.SerializeBool("IsP1Backcolor", this.IsP1Backcolor);
            stream.SerializeFloat("BackcolorFadeTime", this.BackcolorFadeTime);
            stream.SerializeBool("IsShortcircuitActive", this.IsShortcircuitActive);
            // The nested GameCam view model is written only on deep-serializing streams. Shallow
            // writes leave it out entirely.
            if (stream.DeepSerialize) {
                stream.SerializeObject("GameCam", this.GameCam);
            }
            stream.SerializeFloat("TimeWarningActivator", this.TimeWarningActivator);
            stream.SerializeVector2("ShortcircuitActivator", this.ShortcircuitActivator);
        }
        
        /// <summary>
        /// Registers all eight signals by name after the base entries. Each is marked ParameterType
        /// void, matching the Execute methods, which send commands without arguments.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Each entry passes the signal object itself, and that object is null until Bind has
            // run.
            list.Add(new ViewModelCommandInfo("IntroBackcolor", this.IntroBackcolor) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("MenuBackcolor", this.MenuBackcolor) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("MatchBackcolor", this.MatchBackcolor) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShortcircuitBackcolor", this.ShortcircuitBackcolor) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BlockingAlertBackcolor", this.BlockingAlertBackcolor) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("TimeWarningBackcolor", this.TimeWarningBackcolor) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewBackcolor", this.ReviewBackcolor) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("WinlineBackcolor", this.WinlineBackcolor) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the state machine and all seven wrappers after the base entries. GameCam is
        /// the only one passed true as its first flag; every other entry passes four false flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._BackcolorStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IntroStepsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsP1BackcolorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BackcolorFadeTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsShortcircuitActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GameCamProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TimeWarningActivatorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ShortcircuitActivatorProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Has no members beyond the constructor. All state, commands and serialization come from
    /// BackcolorViewModelBase.
    /// </summary>
    public class BackcolorViewModel : BackcolorViewModelBase {
        
        public BackcolorViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
