/*
 * Connects a Unity scene object to a BackcolorViewModel. Serialized inspector fields seed the view
 * model when it is initialized, Bind then subscribes change handlers for the backcolor state and
 * four properties, and the Execute methods push commands into the view model's command streams. A
 * new backcolor state is routed by its runtime type to one empty virtual hook per state, so
 * subclasses supply what happens by overriding the hooks and property handlers. Every method
 * reaches the view model through the Backcolor property, which casts ViewModelObject, so a
 * BackcolorViewModel must already be attached before any Execute call.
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
    /// <summary>
    /// Every hook and property handler here has an empty body, so a view built directly on this
    /// class binds and dispatches but does nothing visible; behaviour comes from overrides.
    /// </summary>
    public class BackcolorViewBase : ViewBase {
        
        /// <summary>
        /// The fields in the View Model Properties group are seed values that InitializeViewModel
        /// copies into the view model once; changing them afterwards does not reach the view model
        /// through this class.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _IntroSteps;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public bool _IsP1Backcolor;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public float _BackcolorFadeTime;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsShortcircuitActive;
        
        /// <summary>
        /// Holds another view, not a view model; InitializeViewModel resolves it through
        /// ViewService.FetchViewModel and keeps the result only if it is a GameCameraViewModel,
        /// otherwise the property gets null.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public uFrame.MVVM.ViewBase _GameCam;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public float _TimeWarningActivator;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public UnityEngine.Vector2 _ShortcircuitActivator;
        
        /// <summary>
        /// Each OnlyWhenChanged flag is passed as the last argument of its matching bind call in
        /// Bind; FormerlySerializedAs lets values saved under the older lowercase-"only" field
        /// names load into these fields.
        /// </summary>
        [UFGroup("BackcolorState")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_BackcolorStateonlyWhenChanged")]
        protected bool _BackcolorStateOnlyWhenChanged;
        
        [UFGroup("IntroSteps")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IntroStepsonlyWhenChanged")]
        protected bool _IntroStepsOnlyWhenChanged;
        
        [UFGroup("IsShortcircuitActive")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsShortcircuitActiveonlyWhenChanged")]
        protected bool _IsShortcircuitActiveOnlyWhenChanged;
        
        [UFGroup("ShortcircuitActivator")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_ShortcircuitActivatoronlyWhenChanged")]
        protected bool _ShortcircuitActivatorOnlyWhenChanged;
        
        [UFGroup("TimeWarningActivator")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_TimeWarningActivatoronlyWhenChanged")]
        protected bool _TimeWarningActivatorOnlyWhenChanged;
        
        /// <summary>
        /// Bind toggles default to true; setting one false skips that subscription in Bind, so its
        /// handler is never called by a binding. IsP1Backcolor, BackcolorFadeTime and GameCam have
        /// no toggle because Bind makes no binding for them.
        /// </summary>
        [UFToggleGroup("BackcolorState")]
        [UnityEngine.HideInInspector()]
        public bool _BindBackcolorState = true;
        
        [UFToggleGroup("IntroSteps")]
        [UnityEngine.HideInInspector()]
        public bool _BindIntroSteps = true;
        
        [UFToggleGroup("IsShortcircuitActive")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsShortcircuitActive = true;
        
        [UFToggleGroup("ShortcircuitActivator")]
        [UnityEngine.HideInInspector()]
        public bool _BindShortcircuitActivator = true;
        
        [UFToggleGroup("TimeWarningActivator")]
        [UnityEngine.HideInInspector()]
        public bool _BindTimeWarningActivator = true;
        
        /// <summary>
        /// Defers entirely to the base identifier, unlike TimeViewBase, which returns a fixed name.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Names BackcolorViewModel as the view model type for this view; InitializeViewModel and
        /// the Backcolor property both cast to this type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(BackcolorViewModel);
            }
        }
        
        /// <summary>
        /// Casts on every access: it throws InvalidCastException if the attached view model is
        /// another type, and returns null before one is attached, which makes every Execute method
        /// throw NullReferenceException in that window.
        /// </summary>
        public BackcolorViewModel Backcolor {
            get {
                return (BackcolorViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// Base initialization runs first, then each seed field is copied. GameCam is resolved only
        /// when _GameCam is set, so an empty slot leaves the property null instead of calling the
        /// view service with null.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = (BackcolorViewModel)model;
            viewModel.IntroSteps = this._IntroSteps;
            viewModel.IsP1Backcolor = this._IsP1Backcolor;
            viewModel.BackcolorFadeTime = this._BackcolorFadeTime;
            viewModel.IsShortcircuitActive = this._IsShortcircuitActive;
            viewModel.GameCam = this._GameCam == null ? null : ViewService.FetchViewModel(this._GameCam) as GameCameraViewModel;
            viewModel.TimeWarningActivator = this._TimeWarningActivator;
            viewModel.ShortcircuitActivator = this._ShortcircuitActivator;
        }
        
        /// <summary>
        /// Base binding runs first; each later subscription depends only on its own toggle, so the
        /// five are independent and any subset may be active.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindBackcolorState) {
                // The state binding hands each new State object to BackcolorStateChanged, which
                // dispatches on its type.
                ViewBindings.BindStateProperty<State>(this, Backcolor.BackcolorStateProperty, this.BackcolorStateChanged, _BackcolorStateOnlyWhenChanged);
            }
            if (_BindIntroSteps) {
                ViewBindings.BindProperty<int>(this, Backcolor.IntroStepsProperty, this.IntroStepsChanged, _IntroStepsOnlyWhenChanged);
            }
            if (_BindIsShortcircuitActive) {
                ViewBindings.BindProperty<bool>(this, Backcolor.IsShortcircuitActiveProperty, this.IsShortcircuitActiveChanged, _IsShortcircuitActiveOnlyWhenChanged);
            }
            if (_BindShortcircuitActivator) {
                ViewBindings.BindProperty<UnityEngine.Vector2>(this, Backcolor.ShortcircuitActivatorProperty, this.ShortcircuitActivatorChanged, _ShortcircuitActivatorOnlyWhenChanged);
            }
            if (_BindTimeWarningActivator) {
                ViewBindings.BindProperty<float>(this, Backcolor.TimeWarningActivatorProperty, this.TimeWarningActivatorChanged, _TimeWarningActivatorOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Uses separate type checks rather than else-if, so a state whose class derives from more
        /// than one listed state class fires each matching hook in this order. A state of none of
        /// these types fires nothing. Example: a BcMatch state reaches only OnBcMatch.
        /// </summary>
        public virtual void BackcolorStateChanged(State state) {
            if (state is BcIdle) {
                this.OnBcIdle();
            }
            if (state is BcMenu) {
                this.OnBcMenu();
            }
            if (state is BcMatch) {
                this.OnBcMatch();
            }
            if (state is BcShortcircuit) {
                this.OnBcShortcircuit();
            }
            if (state is BcBlockingAlert) {
                this.OnBcBlockingAlert();
            }
            if (state is BcTimeWarning) {
                this.OnBcTimeWarning();
            }
            if (state is BcReview) {
                this.OnBcReview();
            }
            if (state is BcIntro) {
                this.OnBcIntro();
            }
            if (state is BcWinline) {
                this.OnBcWinline();
            }
        }
        
        /// <summary>
        /// Empty hooks, one per backcolor state, for subclasses to override.
        /// </summary>
        public virtual void OnBcIdle() {
        }
        
        public virtual void OnBcMenu() {
        }
        
        public virtual void OnBcMatch() {
        }
        
        public virtual void OnBcShortcircuit() {
        }
        
        public virtual void OnBcBlockingAlert() {
        }
        
        public virtual void OnBcTimeWarning() {
        }
        
        public virtual void OnBcReview() {
        }
        
        public virtual void OnBcIntro() {
        }
        
        public virtual void OnBcWinline() {
        }
        
        /// <summary>
        /// Empty change handlers; each receives the new property value from its binding in Bind
        /// when its toggle is on.
        /// </summary>
        public virtual void IntroStepsChanged(int value) {
        }
        
        public virtual void IsShortcircuitActiveChanged(bool value) {
        }
        
        public virtual void ShortcircuitActivatorChanged(UnityEngine.Vector2 value) {
        }
        
        public virtual void TimeWarningActivatorChanged(float value) {
        }
        
        /// <summary>
        /// Parameterless Execute methods build a fresh command whose Sender is the bound view model
        /// and push it into the matching command stream with OnNext; whatever subscribes to that
        /// stream handles it.
        /// </summary>
        public virtual void ExecuteIntroBackcolor() {
            Backcolor.IntroBackcolor.OnNext(new IntroBackcolorCommand() { Sender = Backcolor });
        }
        
        public virtual void ExecuteMenuBackcolor() {
            Backcolor.MenuBackcolor.OnNext(new MenuBackcolorCommand() { Sender = Backcolor });
        }
        
        public virtual void ExecuteMatchBackcolor() {
            Backcolor.MatchBackcolor.OnNext(new MatchBackcolorCommand() { Sender = Backcolor });
        }
        
        public virtual void ExecuteShortcircuitBackcolor() {
            Backcolor.ShortcircuitBackcolor.OnNext(new ShortcircuitBackcolorCommand() { Sender = Backcolor });
        }
        
        public virtual void ExecuteBlockingAlertBackcolor() {
            Backcolor.BlockingAlertBackcolor.OnNext(new BlockingAlertBackcolorCommand() { Sender = Backcolor });
        }
        
        public virtual void ExecuteTimeWarningBackcolor() {
            Backcolor.TimeWarningBackcolor.OnNext(new TimeWarningBackcolorCommand() { Sender = Backcolor });
        }
        
        public virtual void ExecuteReviewBackcolor() {
            Backcolor.ReviewBackcolor.OnNext(new ReviewBackcolorCommand() { Sender = Backcolor });
        }
        
        public virtual void ExecuteWinlineBackcolor() {
            Backcolor.WinlineBackcolor.OnNext(new WinlineBackcolorCommand() { Sender = Backcolor });
        }
        
        /// <summary>
        /// Overloads taking a ready-made command overwrite its Sender with the bound view model
        /// before publishing, so any Sender the caller set is lost; a null command throws at the
        /// assignment.
        /// </summary>
        public virtual void ExecuteIntroBackcolor(IntroBackcolorCommand command) {
            command.Sender = Backcolor;
            Backcolor.IntroBackcolor.OnNext(command);
        }
        
        public virtual void ExecuteMenuBackcolor(MenuBackcolorCommand command) {
            command.Sender = Backcolor;
            Backcolor.MenuBackcolor.OnNext(command);
        }
        
        public virtual void ExecuteMatchBackcolor(MatchBackcolorCommand command) {
            command.Sender = Backcolor;
            Backcolor.MatchBackcolor.OnNext(command);
        }
        
        public virtual void ExecuteShortcircuitBackcolor(ShortcircuitBackcolorCommand command) {
            command.Sender = Backcolor;
            Backcolor.ShortcircuitBackcolor.OnNext(command);
        }
        
        public virtual void ExecuteBlockingAlertBackcolor(BlockingAlertBackcolorCommand command) {
            command.Sender = Backcolor;
            Backcolor.BlockingAlertBackcolor.OnNext(command);
        }
        
        public virtual void ExecuteTimeWarningBackcolor(TimeWarningBackcolorCommand command) {
            command.Sender = Backcolor;
            Backcolor.TimeWarningBackcolor.OnNext(command);
        }
        
        public virtual void ExecuteReviewBackcolor(ReviewBackcolorCommand command) {
            command.Sender = Backcolor;
            Backcolor.ReviewBackcolor.OnNext(command);
        }
        
        public virtual void ExecuteWinlineBackcolor(WinlineBackcolorCommand command) {
            command.Sender = Backcolor;
            Backcolor.WinlineBackcolor.OnNext(command);
        }
    }
}
