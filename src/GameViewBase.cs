/*
 * Connects a GameViewModel to a uFrame MVVM view: it copies inspector-serialized values into the
 * view model, listens to its game state machine, and sends user actions as commands. When Bind
 * runs with _BindGameState set, each state change reaches GameStateChanged. That method tests the
 * state's type and calls the matching empty virtual OnGame hook, which a subclass can override.
 * The Execute methods push commands onto the view model's command streams and set the view model
 * as Sender. Game casts ViewModelObject, so it only works once a view model is attached.
 */
using Invert.StateMachine;
using System;
using uFrame.Kernel;

using uFrame.MVVM.Bindings;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
namespace BlockingFiveNamespace
{
    public class GameViewBase : uFrame.MVVM.ViewBase
    {
        
        /// <summary>
        /// The underscored fields are hidden in the inspector but still serialized.
        /// InitializeViewModel copies them into the matching view model properties, and the shown
        /// code never reads them back.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public GameModes _GameMode;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        public GameScopes _GameScope;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _NameP1;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _NameP2;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _NameWinner;
        
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        public bool _IsP1;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsMachineActive;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsAudioOn;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsWinnerP1;
        
        /// <summary>
        /// State Machines can support GameStateOnlyWhenChanged
        /// </summary>
        [UFGroup("GameState")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GameStateonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        protected bool _GameStateOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips the state subscription, so no OnGame hook runs on state changes.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("GameState")]
        public bool _BindGameState = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return "Game";
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(GameViewModel);
            }
        }
        
        /// <summary>
        /// A direct cast: it throws InvalidCastException if the attached view model is not a
        /// GameViewModel, and returns null if none is attached.
        /// </summary>
        public GameViewModel Game
        {
            get
            {
                return ((GameViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// The base initialization runs first, then each serialized field overwrites the matching
        /// property. The cast throws if the model is not a GameViewModel.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            GameViewModel viewModel = ((GameViewModel)(model));
            viewModel.GameMode = this._GameMode;
            viewModel.GameScope = this._GameScope;
            viewModel.NameP1 = this._NameP1;
            viewModel.NameP2 = this._NameP2;
            viewModel.NameWinner = this._NameWinner;
            viewModel.IsP1 = this._IsP1;
            viewModel.IsMachineActive = this._IsMachineActive;
            viewModel.IsAudioOn = this._IsAudioOn;
            viewModel.IsWinnerP1 = this._IsWinnerP1;
        }
        
        /// <summary>
        /// Performs binding
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindGameState)
            {
                // Subscribes GameStateChanged to GameStateProperty and passes
                // _GameStateOnlyWhenChanged as the binding's final flag.
                uFrame.MVVM.Bindings.ViewBindings.BindStateProperty<State>(this, Game.GameStateProperty, this.GameStateChanged, this._GameStateOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// The checks are separate ifs rather than else-ifs. A state type that derives from more
        /// than one of these classes triggers each matching hook, in this order. A state that
        /// matches none is ignored.
        /// </summary>
        public virtual void GameStateChanged(State state)
        {
            if ((state is GameIntro))
            {
                this.OnGameIntro();
            }
            if ((state is GameMenu))
            {
                this.OnGameMenu();
            }
            if ((state is GameMatch))
            {
                this.OnGameMatch();
            }
            if ((state is GamePaused))
            {
                this.OnGamePaused();
            }
            if ((state is GameLoading))
            {
                this.OnGameLoading();
            }
        }
        
        /// <summary>
        /// The hooks do nothing here, so entering a state has no visible effect unless a subclass
        /// overrides the hook.
        /// </summary>
        public virtual void OnGameIntro()
        {
        }
        
        public virtual void OnGameMenu()
        {
        }
        
        public virtual void OnGameMatch()
        {
        }
        
        public virtual void OnGamePaused()
        {
        }
        
        public virtual void OnGameLoading()
        {
        }
        
        /// <summary>
        /// The parameterless overloads build a fresh command with Game as Sender on every call.
        /// </summary>
        public virtual void ExecuteStartIntro()
        {
            Game.StartIntro.OnNext(new StartIntroCommand() {Sender = Game});
        }
        
        public virtual void ExecuteMatchGame()
        {
            Game.MatchGame.OnNext(new MatchGameCommand() {Sender = Game});
        }
        
        public virtual void ExecuteMenuGame()
        {
            Game.MenuGame.OnNext(new MenuGameCommand() {Sender = Game});
        }
        
        /// <summary>
        /// Any Sender the caller set is overwritten with Game before the command is pushed.
        /// </summary>
        public virtual void ExecuteStartIntro(StartIntroCommand command)
        {
            command.Sender = Game;
            Game.StartIntro.OnNext(command);
        }
        
        public virtual void ExecuteMatchGame(MatchGameCommand command)
        {
            command.Sender = Game;
            Game.MatchGame.OnNext(command);
        }
        
        public virtual void ExecuteMenuGame(MenuGameCommand command)
        {
            command.Sender = Game;
            Game.MenuGame.OnNext(command);
        }
    }
}
