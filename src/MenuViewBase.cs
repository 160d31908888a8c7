/*
 * Connects a Unity view to a MenuViewModel. Serialized inspector fields supply three linked view
 * models and several plain values, which InitializeViewModel copies onto the model. Bind makes two
 * independent subscriptions that can each be switched off: one to the MenuState machine, whose
 * states are sent to eleven empty virtual hooks, and one to the IsMenuReady property. The Execute
 * methods set the menu view model as Sender on a command and push it into the matching signal.
 * Parameterless commands get a form that builds the command, and commands with arguments get a
 * form that takes the argument. Every member reaches the model through the Menu property.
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
    /// Base Class for BlockingFiveNamespace.MenuView This class is generated.  
    /// </summary>
    public class MenuViewBase : ViewBase {
        /// <summary>
        /// _Game, _Match and _Gamecam hold references to other views in the scene.
        /// InitializeViewModel resolves each one to that view's model. The property stays null when
        /// the reference is empty or when the resolved model is not of the expected type.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public ViewBase _Game;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public ViewBase _Match;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public ViewBase _Gamecam;

        /// <summary>
        /// The plain values from _IsMenuReady through _IsRememberNames are copied onto the model
        /// only in InitializeViewModel. Editing them afterwards does not reach the model through
        /// this class.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public bool _IsMenuReady;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public bool _IsMenyeditAllowed;

        /// <summary>
        /// _P1Wininfo and _P2Wininfo are copied as they are, so an empty or null string set here
        /// reaches the model unchanged.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public string _P1Wininfo;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public string _P2Wininfo;

        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public bool _IsRememberNames;
        
        /// <summary>
        /// Passed to BindStateProperty in Bind. FormerlySerializedAs lets Unity load values saved
        /// under the name _MenuStateonlyWhenChanged.
        /// </summary>
        [UFGroup("MenuState")]
        [SerializeField()]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MenuStateonlyWhenChanged")]
        protected bool _MenuStateOnlyWhenChanged;
        
        #region Bindings Properties
        /// <summary>
        /// Toggle to enable binding on MenuState
        /// </summary>
        [UFToggleGroup("MenuState")]
        [HideInInspector()]
        public bool _BindMenuState = true;

        /// <summary>
        /// When true, Bind subscribes IsMenuReadyChanged to the model's IsMenuReady property. When
        /// false, this view never calls that hook through the binding. This toggle is separate from
        /// _BindMenuState.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("IsMenuReady")]
        public bool _BindIsMenuReady = true;

        /// <summary>
        /// Passed as the third argument to BindProperty for IsMenuReady, in the same way that
        /// _MenuStateOnlyWhenChanged is passed for the state binding. Older saved data under
        /// _IsMenuReadyonlyWhenChanged is loaded through FormerlySerializedAs.
        /// </summary>
        [UFGroup("IsMenuReady")]
        [SerializeField()]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsMenuReadyonlyWhenChanged")]
        protected bool _IsMenuReadyOnlyWhenChanged;
        #endregion
        
        /// <summary>
        /// Returns the base identifier unchanged; a subclass can override this getter to change it.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Casts the attached view model each time. A model of another type throws
        /// InvalidCastException. A missing model yields null, and every Execute method then throws
        /// a NullReferenceException when it reaches the signal.
        /// </summary>
        public MenuViewModel Menu {
            get {
                return ((MenuViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Must name the same type that Menu and InitializeViewModel cast to, or those casts throw.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(MenuViewModel);
            }
        }

        /// <summary>
        /// Called when the ViewModel is opened.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            // The base runs first. The copies below then overwrite the model's values for every
            // property listed, including false or null values left in the inspector.
            base.InitializeViewModel(model);
            var castedModel = ((MenuViewModel)(model));
            // For example, if _Game is set but its view's model is not a GameViewModel, the as
            // cast gives null and Game is cleared instead of throwing.
            castedModel.Game = _Game != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_Game) as GameViewModel : null;
            castedModel.Match = _Match != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_Match) as MatchViewModel : null;
            // _Gamecam resolves to a GameCameraViewModel by the same rule as Game and Match.
            castedModel.Gamecam = _Gamecam != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(_Gamecam) as GameCameraViewModel : null;
            castedModel.IsMenuReady = _IsMenuReady;
            castedModel.IsMenyeditAllowed = _IsMenyeditAllowed;
            castedModel.P1Wininfo = _P1Wininfo;
            castedModel.P2Wininfo = _P2Wininfo;
            // _IsRememberNames is the last inspector value copied. After this line the model holds
            // every value set in the inspector, and only the three view references can turn out
            // null.
            castedModel.IsRememberNames = _IsRememberNames;
        }
        
        public override void Bind() {
            // base.Bind runs before either subscription below.
            base.Bind();
            if ((this._BindMenuState == true)) {
                // The state subscription is made only while _BindMenuState is true. Without it,
                // MenuStateChanged and all eleven On... hooks stay silent.
                this.BindStateProperty(this.Menu.MenuStateProperty, this.MenuStateChanged, _MenuStateOnlyWhenChanged);
            }
            if ((this._BindIsMenuReady == true)) {
                // The IsMenuReady subscription is made independently of the state one, so clearing
                // one toggle leaves the other binding in place.
                this.BindProperty(this.Menu.IsMenuReadyProperty, this.IsMenuReadyChanged, _IsMenuReadyOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Handles the Menu MenuStateChanged event.  Typecasts the current state to specific types and then calls its appropriate method.
        /// </summary>
        /// <param name="state">Provides the state value.</param>
        public virtual void MenuStateChanged(Invert.StateMachine.State state) {
            // Each type test is a separate if. A state that is an instance of several listed types
            // runs each matching hook in the order written. For example, it would run
            // OnMenuMatchIntroP1 before OnMenuMatchIntro. A state of none of these types, or a
            // null state, runs nothing.
            if (state is BlockingFiveNamespace.MenuIdle) {
                this.OnMenuIdle();
            }
            if (state is BlockingFiveNamespace.MenuMain) {
                this.OnMenuMain();
            }
            if (state is BlockingFiveNamespace.MenuMatchIntroP1) {
                this.OnMenuMatchIntroP1();
            }
            if (state is BlockingFiveNamespace.MenuReview) {
                this.OnMenuReview();
            }
            if (state is BlockingFiveNamespace.MenuMatchOver) {
                this.OnMenuMatchOver();
            }
            if (state is BlockingFiveNamespace.MenuTutorialOver) {
                this.OnMenuTutorialOver();
            }
            if (state is BlockingFiveNamespace.MenuMatchIntroP2) {
                this.OnMenuMatchIntroP2();
            }
            if (state is BlockingFiveNamespace.MenuOptions) {
                this.OnMenuOptions();
            }
            if (state is BlockingFiveNamespace.MenuMatchIntro) {
                this.OnMenuMatchIntro();
            }
            if (state is BlockingFiveNamespace.MenuMultiplayer) {
                this.OnMenuMultiplayer();
            }
            if (state is BlockingFiveNamespace.MenuSetup) {
                this.OnMenuSetup();
            }
        }
        
        /// <summary>
        /// Called on MenuState when state Idle becomes active
        /// </summary>
        public virtual void OnMenuIdle() {
        }
        
        /// <summary>
        /// Called on MenuState when state Main becomes active
        /// </summary>
        public virtual void OnMenuMain() {
        }
        
        /// <summary>
        /// Called on MenuState when state MatchIntroP1 becomes active
        /// </summary>
        public virtual void OnMenuMatchIntroP1() {
        }
        
        /// <summary>
        /// Called on MenuState when state Review becomes active
        /// </summary>
        public virtual void OnMenuReview() {
        }
        
        /// <summary>
        /// Called on MenuState when state MatchOver becomes active
        /// </summary>
        public virtual void OnMenuMatchOver() {
        }
        
        /// <summary>
        /// Called on MenuState when state TutorialOver becomes active
        /// </summary>
        public virtual void OnMenuTutorialOver() {
        }
        
        /// <summary>
        /// Called on MenuState when state MatchIntroP2 becomes active
        /// </summary>
        public virtual void OnMenuMatchIntroP2() {
        }
        
        /// <summary>
        /// Called on MenuState when state Options becomes active
        /// </summary>
        public virtual void OnMenuOptions() {
        }
        
        /// <summary>
        /// Called on MenuState when state MatchIntro becomes active
        /// </summary>
        public virtual void OnMenuMatchIntro() {
        }
        
        /// <summary>
        /// Called on MenuState when state Multiplayer becomes active
        /// </summary>
        public virtual void OnMenuMultiplayer() {
        }
        
        /// <summary>
        /// Called on MenuState when state Setup becomes active
        /// </summary>
        public virtual void OnMenuSetup() {
        }
        
        /// <summary>
        /// Called on the Menu viewmodel when  the IsMenuReady property changes.
        /// </summary>
        /// <param name="value">The value of the property.</param>
        public virtual void IsMenuReadyChanged(System.Boolean value) {
        }
        
        /// <summary>
        /// The parameterless methods create a fresh command, set its Sender to the menu view model
        /// and publish it on the signal of the same name. There are fifteen of them, one for each
        /// parameterless command.
        /// </summary>
        public virtual void ExecuteMenuMachine() {
            MenuMachineCommand command = new MenuMachineCommand();
            command.Sender = this.Menu;
            this.Menu.MenuMachine.OnNext(command);
        }
        
        public virtual void ExecuteMenuHotseat() {
            MenuHotseatCommand command = new MenuHotseatCommand();
            command.Sender = this.Menu;
            this.Menu.MenuHotseat.OnNext(command);
        }
        
        public virtual void ExecuteMenuTutorial() {
            MenuTutorialCommand command = new MenuTutorialCommand();
            command.Sender = this.Menu;
            this.Menu.MenuTutorial.OnNext(command);
        }
        
        public virtual void ExecuteMenuMultiplayer() {
            MenuMultiplayerCommand command = new MenuMultiplayerCommand();
            command.Sender = this.Menu;
            this.Menu.MenuMultiplayer.OnNext(command);
        }
        
        public virtual void ExecuteMenuSetupMatch() {
            MenuSetupMatchCommand command = new MenuSetupMatchCommand();
            command.Sender = this.Menu;
            this.Menu.MenuSetupMatch.OnNext(command);
        }
        
        public virtual void ExecuteMenuStartMatch() {
            MenuStartMatchCommand command = new MenuStartMatchCommand();
            command.Sender = this.Menu;
            this.Menu.MenuStartMatch.OnNext(command);
        }
        
        public virtual void ExecuteMenuBack() {
            MenuBackCommand command = new MenuBackCommand();
            command.Sender = this.Menu;
            this.Menu.MenuBack.OnNext(command);
        }
        
        public virtual void ExecuteMenuReturn() {
            MenuReturnCommand command = new MenuReturnCommand();
            command.Sender = this.Menu;
            this.Menu.MenuReturn.OnNext(command);
        }
        
        public virtual void ExecuteMatchIntroMenu() {
            MatchIntroMenuCommand command = new MatchIntroMenuCommand();
            command.Sender = this.Menu;
            this.Menu.MatchIntroMenu.OnNext(command);
        }
        
        public virtual void ExecuteMatchOverMenu() {
            MatchOverMenuCommand command = new MatchOverMenuCommand();
            command.Sender = this.Menu;
            this.Menu.MatchOverMenu.OnNext(command);
        }
        
        public virtual void ExecuteReviewMenu() {
            ReviewMenuCommand command = new ReviewMenuCommand();
            command.Sender = this.Menu;
            this.Menu.ReviewMenu.OnNext(command);
        }
        
        public virtual void ExecuteMainMenu() {
            MainMenuCommand command = new MainMenuCommand();
            command.Sender = this.Menu;
            this.Menu.MainMenu.OnNext(command);
        }
        
        public virtual void ExecuteOptionsMenu() {
            OptionsMenuCommand command = new OptionsMenuCommand();
            command.Sender = this.Menu;
            this.Menu.OptionsMenu.OnNext(command);
        }
        
        public virtual void ExecuteMenuFirstMove() {
            MenuFirstMoveCommand command = new MenuFirstMoveCommand();
            command.Sender = this.Menu;
            this.Menu.MenuFirstMove.OnNext(command);
        }
        
        public virtual void ExecuteSetupMenu() {
            SetupMenuCommand command = new SetupMenuCommand();
            command.Sender = this.Menu;
            this.Menu.SetupMenu.OnNext(command);
        }
        
        /// <summary>
        /// These overloads publish the caller's instance as it is, except that its Sender is always
        /// overwritten with the menu view model.
        /// </summary>
        public virtual void ExecuteMenuMachine(MenuMachineCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuMachine.OnNext(command);
        }
        
        public virtual void ExecuteMenuHotseat(MenuHotseatCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuHotseat.OnNext(command);
        }
        
        public virtual void ExecuteMenuTutorial(MenuTutorialCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuTutorial.OnNext(command);
        }
        
        public virtual void ExecuteMenuMultiplayer(MenuMultiplayerCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuMultiplayer.OnNext(command);
        }
        
        public virtual void ExecuteMenuSetupMatch(MenuSetupMatchCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuSetupMatch.OnNext(command);
        }
        
        public virtual void ExecuteMenuStartMatch(MenuStartMatchCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuStartMatch.OnNext(command);
        }
        
        public virtual void ExecuteMenuBack(MenuBackCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuBack.OnNext(command);
        }
        
        public virtual void ExecuteMenuReturn(MenuReturnCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuReturn.OnNext(command);
        }
        
        public virtual void ExecuteMatchIntroMenu(MatchIntroMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.MatchIntroMenu.OnNext(command);
        }
        
        public virtual void ExecuteMatchOverMenu(MatchOverMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.MatchOverMenu.OnNext(command);
        }
        
        public virtual void ExecuteReviewMenu(ReviewMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.ReviewMenu.OnNext(command);
        }
        
        public virtual void ExecuteMainMenu(MainMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.MainMenu.OnNext(command);
        }
        
        public virtual void ExecuteOptionsMenu(OptionsMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.OptionsMenu.OnNext(command);
        }
        
        public virtual void ExecuteMenuFirstMove(MenuFirstMoveCommand command) {
            command.Sender = this.Menu;
            this.Menu.MenuFirstMove.OnNext(command);
        }
        
        /// <summary>
        /// OnTutorialMenu, OnMatchoverMenu and OnShowOptionsMenu have no parameterless form. They
        /// are sent either as a ready-made command through these overloads or from a bare argument
        /// through the methods below.
        /// </summary>
        public virtual void ExecuteOnTutorialMenu(OnTutorialMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.OnTutorialMenu.OnNext(command);
        }
        
        public virtual void ExecuteOnMatchoverMenu(OnMatchoverMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.OnMatchoverMenu.OnNext(command);
        }
        
        public virtual void ExecuteSetupMenu(SetupMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.SetupMenu.OnNext(command);
        }
        
        public virtual void ExecuteOnShowOptionsMenu(OnShowOptionsMenuCommand command) {
            command.Sender = this.Menu;
            this.Menu.OnShowOptionsMenu.OnNext(command);
        }
        
        /// <summary>
        /// The argument overloads create the command, store arg in its Argument and publish it. A
        /// null or empty string is passed through without checks.
        /// </summary>
        public virtual void ExecuteOnTutorialMenu(string arg) {
            OnTutorialMenuCommand command = new OnTutorialMenuCommand();
            command.Sender = this.Menu;
            command.Argument = arg;
            this.Menu.OnTutorialMenu.OnNext(command);
        }
        
        public virtual void ExecuteOnMatchoverMenu(string arg) {
            OnMatchoverMenuCommand command = new OnMatchoverMenuCommand();
            command.Sender = this.Menu;
            command.Argument = arg;
            this.Menu.OnMatchoverMenu.OnNext(command);
        }
        
        /// <summary>
        /// For example, ExecuteOnShowOptionsMenu(true) publishes an OnShowOptionsMenuCommand with
        /// Argument true and the menu view model as Sender on the OnShowOptionsMenu signal.
        /// </summary>
        public virtual void ExecuteOnShowOptionsMenu(bool arg) {
            OnShowOptionsMenuCommand command = new OnShowOptionsMenuCommand();
            command.Sender = this.Menu;
            command.Argument = arg;
            this.Menu.OnShowOptionsMenu.OnNext(command);
        }
    }
}
