/*
 * Connects a Unity view to a HUDViewModel. The serialized inspector fields are copied onto the
 * model when it is initialized. Bind then subscribes to the model's HudState machine and passes
 * each new state to a dispatcher that calls an overridable per-state hook. The Execute methods
 * work in the other direction: each builds a command, or takes one from the caller, sets the HUD
 * view model as its Sender and publishes it on the matching signal of that model. The On... hooks
 * are virtual and empty here, so any behaviour for a state comes from an override. Every member
 * reaches the model through the HUD property.
 */
namespace BlockingFiveNamespace {
    using System;
    using Invert.Data;
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using UnityEngine.Events;
    using UnityEngine.UI;
    
    
    /// <summary>
    /// Base Class for BlockingFiveNamespace.HudView This class is generated.  
    /// </summary>
    public class HudViewBase : ViewBase {
        /// <summary>
        /// Binding for the Game  property
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public ViewBase _Game;

        /// <summary>
        /// Binding for the Match  property
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public ViewBase _Match;

        /// <summary>
        /// Binding for the HudMode  property
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public HudModes _HudMode;
        
        /// <summary>
        /// Passed as the third argument to BindStateProperty in Bind. FormerlySerializedAs lets
        /// Unity load values saved under the name _HudStateonlyWhenChanged into this field, so
        /// scenes that use that name keep their setting.
        /// </summary>
        [UFGroup("HudState")]
        [SerializeField()]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HudStateonlyWhenChanged")]
        protected bool _HudStateOnlyWhenChanged;
        
        #region Bindings Properties
        /// <summary>
        /// Toggle to enable binding on HudState
        /// </summary>
        [UFToggleGroup("HudState")]
        [HideInInspector()]
        public bool _BindHudState = true;
        #endregion
        
        /// <summary>
        /// Returns the base identifier unchanged, so overriding this getter in a subclass is the
        /// single place to give this view a different default identifier.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Casts the attached view model on every access. It throws InvalidCastException if the
        /// model has another type. It yields null when no model is attached, and then each Execute
        /// method fails with a NullReferenceException when it reaches the signal.
        /// </summary>
        public HUDViewModel HUD {
            get {
                return ((HUDViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Reports HUDViewModel as the model type. It must agree with the casts in HUD and
        /// InitializeViewModel, or those casts throw.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(HUDViewModel);
            }
        }
        
        /// <summary>
        /// Called when the ViewModel is opened.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            // Base initialization runs first. The inspector values below are then written onto the
            // model, replacing whatever it held for Game, Match and HudMode.
            base.InitializeViewModel(model);
            var castedModel = ((HUDViewModel)(model));
            // An empty view reference gives a null Game. A referenced view whose model is not a
            // GameViewModel also gives null, because the as cast returns null instead of throwing.
            // Match follows the same rule with MatchViewModel.
            castedModel.Game = _Game != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_Game) as GameViewModel : null;
            castedModel.Match = _Match != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_Match) as MatchViewModel : null;
            // The enum is copied as is; a field never set in the inspector passes the enum's zero
            // value.
            castedModel.HudMode = _HudMode;
        }
        
        /// <summary>
        /// Override this method to enable/disable binding
        /// </summary>
        public override void Bind() {
            // base.Bind runs before the HudState subscription is made.
            base.Bind();
            // The toggle defaults to true. Clearing it in the inspector skips the subscription, so
            // this binding never calls HudStateChanged and none of the On... hooks fire.
            if ((this._BindHudState == true)) {
                this.BindStateProperty(this.HUD.HudStateProperty, this.HudStateChanged, _HudStateOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Handles the Hud HudStateChanged event.  Typecasts the current state to specific types and then calls its appropriate method.
        /// </summary>
        /// <param name="state">Provides the state value.</param>
        public virtual void HudStateChanged(Invert.StateMachine.State state) {
            // Each test is a separate if, not an else-if. A state that is an instance of several
            // listed types runs every matching hook, in the order written. A state of none of
            // these types, or a null state, runs no hook.
            if (state is BlockingFiveNamespace.HudIdle) {
                this.OnHudIdle();
            }
            if (state is BlockingFiveNamespace.HudSetup) {
                this.OnHudSetup();
            }
            if (state is BlockingFiveNamespace.HudHide) {
                this.OnHudHide();
            }
            if (state is BlockingFiveNamespace.HudMove) {
                this.OnHudMove();
            }
            if (state is BlockingFiveNamespace.HudShortcircuit) {
                this.OnHudShortcircuit();
            }
            if (state is BlockingFiveNamespace.HudBlocking) {
                this.OnHudBlocking();
            }
            if (state is BlockingFiveNamespace.HudWinline) {
                this.OnHudWinline();
            }
            if (state is BlockingFiveNamespace.HudMoveDone) {
                this.OnHudMoveDone();
            }
            if (state is BlockingFiveNamespace.HudCollecting) {
                this.OnHudCollecting();
            }
        }
        
        /// <summary>
        /// Called on HudState when state Idle becomes active
        /// </summary>
        public virtual void OnHudIdle() {
        }
        
        /// <summary>
        /// Called on HudState when state Setup becomes active
        /// </summary>
        public virtual void OnHudSetup() {
        }
        
        /// <summary>
        /// Called on HudState when state Hide becomes active
        /// </summary>
        public virtual void OnHudHide() {
        }
        
        /// <summary>
        /// Called on HudState when state Move becomes active
        /// </summary>
        public virtual void OnHudMove() {
        }
        
        /// <summary>
        /// Called on HudState when state Shortcircuit becomes active
        /// </summary>
        public virtual void OnHudShortcircuit() {
        }
        
        /// <summary>
        /// Called on HudState when state Blocking becomes active
        /// </summary>
        public virtual void OnHudBlocking() {
        }
        
        /// <summary>
        /// Called on HudState when state Winline becomes active
        /// </summary>
        public virtual void OnHudWinline() {
        }
        
        /// <summary>
        /// Called on HudState when state MoveDone becomes active
        /// </summary>
        public virtual void OnHudMoveDone() {
        }
        
        /// <summary>
        /// Called on HudState when state Collecting becomes active
        /// </summary>
        public virtual void OnHudCollecting() {
        }
        
        /// <summary>
        /// The parameterless methods create a new command, set its Sender to the HUD view model and
        /// publish it on the signal of the same name. Commands that carry an argument instead have
        /// the overloads at the end of the class.
        /// </summary>
        public virtual void ExecuteBlockingAlert() {
            BlockingAlertCommand command = new BlockingAlertCommand();
            command.Sender = this.HUD;
            this.HUD.BlockingAlert.OnNext(command);
        }
        
        public virtual void ExecuteSetupHud() {
            SetupHudCommand command = new SetupHudCommand();
            command.Sender = this.HUD;
            this.HUD.SetupHud.OnNext(command);
        }
        
        public virtual void ExecuteResumeHud() {
            ResumeHudCommand command = new ResumeHudCommand();
            command.Sender = this.HUD;
            this.HUD.ResumeHud.OnNext(command);
        }
        
        public virtual void ExecuteHideHud() {
            HideHudCommand command = new HideHudCommand();
            command.Sender = this.HUD;
            this.HUD.HideHud.OnNext(command);
        }
        
        public virtual void ExecuteMoveDoneHud() {
            MoveDoneHudCommand command = new MoveDoneHudCommand();
            command.Sender = this.HUD;
            this.HUD.MoveDoneHud.OnNext(command);
        }
        
        public virtual void ExecuteCollectingHud() {
            CollectingHudCommand command = new CollectingHudCommand();
            command.Sender = this.HUD;
            this.HUD.CollectingHud.OnNext(command);
        }
        
        public virtual void ExecuteShortcircuitHud() {
            ShortcircuitHudCommand command = new ShortcircuitHudCommand();
            command.Sender = this.HUD;
            this.HUD.ShortcircuitHud.OnNext(command);
        }
        
        public virtual void ExecuteWinlineHud() {
            WinlineHudCommand command = new WinlineHudCommand();
            command.Sender = this.HUD;
            this.HUD.WinlineHud.OnNext(command);
        }
        
        public virtual void ExecuteOnBlockingHud() {
            OnBlockingHudCommand command = new OnBlockingHudCommand();
            command.Sender = this.HUD;
            this.HUD.OnBlockingHud.OnNext(command);
        }
        
        /// <summary>
        /// These overloads publish the caller's own command instance. Any Sender it already had is
        /// overwritten with the HUD view model, and any other fields the caller set are sent along
        /// unchanged.
        /// </summary>
        public virtual void ExecuteBlockingAlert(BlockingAlertCommand command) {
            command.Sender = this.HUD;
            this.HUD.BlockingAlert.OnNext(command);
        }
        
        /// <summary>
        /// GivingUp, GuiHit, OnTutorialHud and OnShowOptionsHud have no parameterless form. They
        /// are sent either through these command overloads or through the argument overloads
        /// further down.
        /// </summary>
        public virtual void ExecuteGivingUp(GivingUpCommand command) {
            command.Sender = this.HUD;
            this.HUD.GivingUp.OnNext(command);
        }
        
        public virtual void ExecuteSetupHud(SetupHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.SetupHud.OnNext(command);
        }
        
        public virtual void ExecuteResumeHud(ResumeHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.ResumeHud.OnNext(command);
        }
        
        public virtual void ExecuteHideHud(HideHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.HideHud.OnNext(command);
        }
        
        public virtual void ExecuteMoveDoneHud(MoveDoneHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.MoveDoneHud.OnNext(command);
        }
        
        public virtual void ExecuteCollectingHud(CollectingHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.CollectingHud.OnNext(command);
        }
        
        public virtual void ExecuteShortcircuitHud(ShortcircuitHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.ShortcircuitHud.OnNext(command);
        }
        
        public virtual void ExecuteWinlineHud(WinlineHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.WinlineHud.OnNext(command);
        }
        
        public virtual void ExecuteGuiHit(GuiHitCommand command) {
            command.Sender = this.HUD;
            this.HUD.GuiHit.OnNext(command);
        }
        
        public virtual void ExecuteOnTutorialHud(OnTutorialHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.OnTutorialHud.OnNext(command);
        }
        
        public virtual void ExecuteOnBlockingHud(OnBlockingHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.OnBlockingHud.OnNext(command);
        }
        
        public virtual void ExecuteOnShowOptionsHud(OnShowOptionsHudCommand command) {
            command.Sender = this.HUD;
            this.HUD.OnShowOptionsHud.OnNext(command);
        }
        
        /// <summary>
        /// The argument overloads create the command and store arg in its Argument before
        /// publishing. For example, ExecuteGivingUp(3) sends a GivingUpCommand whose Argument is 3
        /// and whose Sender is the HUD view model.
        /// </summary>
        public virtual void ExecuteGivingUp(System.Int32 arg) {
            GivingUpCommand command = new GivingUpCommand();
            command.Sender = this.HUD;
            command.Argument = arg;
            this.HUD.GivingUp.OnNext(command);
        }
        
        /// <summary>
        /// The bool is stored unchanged, so ExecuteGuiHit(false) publishes a GuiHitCommand with
        /// Argument false on the GuiHit signal.
        /// </summary>
        public virtual void ExecuteGuiHit(Boolean arg) {
            GuiHitCommand command = new GuiHitCommand();
            command.Sender = this.HUD;
            command.Argument = arg;
            this.HUD.GuiHit.OnNext(command);
        }
        
        /// <summary>
        /// A null or empty string is passed through as the Argument; nothing here checks it.
        /// </summary>
        public virtual void ExecuteOnTutorialHud(string arg) {
            OnTutorialHudCommand command = new OnTutorialHudCommand();
            command.Sender = this.HUD;
            command.Argument = arg;
            this.HUD.OnTutorialHud.OnNext(command);
        }
        
        public virtual void ExecuteOnShowOptionsHud(Boolean arg) {
            OnShowOptionsHudCommand command = new OnShowOptionsHudCommand();
            command.Sender = this.HUD;
            command.Argument = arg;
            this.HUD.OnShowOptionsHud.OnNext(command);
        }
    }
}
