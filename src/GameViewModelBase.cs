/*
 * Holds the game's observable state: a state machine for the current game state, two enum values,
 * three strings and four flags, plus three parameterless command signals. Bind must run before
 * anything else, because it creates every wrapper; until then the fields are null, and the value
 * accessors and Execute methods dereference them. Read and Write move the same ten values through
 * a serializer stream by key, and FillCommands and FillProperties describe the signals and
 * properties to the framework. GameViewModel is the concrete subclass and adds only its
 * constructor.
 */
namespace BlockingFiveNamespace {
    
    
    /// <summary>
    /// Base class for the GameViewModel.
    /// </summary>
    public class GameViewModelBase : uFrame.MVVM.ViewModel {
        
        /// <summary>
        /// Holds the game state as a GameStateMachine; GameState reads and writes its Value, and
        /// Read restores it by name through SetState.
        /// </summary>
        private GameStateMachine _GameStateProperty;
        
        private uFrame.MVVM.P<GameModes> _GameModeProperty;
        
        private uFrame.MVVM.P<GameScopes> _GameScopeProperty;
        
        /// <summary>
        /// The name and flag wrappers are plain P&lt;T&gt; objects created in Bind, each named
        /// after the property it backs.
        /// </summary>
        private uFrame.MVVM.P<string> _NameP1Property;
        
        private uFrame.MVVM.P<string> _NameP2Property;
        
        private uFrame.MVVM.P<string> _NameWinnerProperty;
        
        private uFrame.MVVM.P<bool> _IsP1Property;
        
        private uFrame.MVVM.P<bool> _IsMachineActiveProperty;
        
        private uFrame.MVVM.P<bool> _IsAudioOnProperty;
        
        private uFrame.MVVM.P<bool> _IsWinnerP1Property;
        
        /// <summary>
        /// The three signals carry fresh command objects from the Execute methods; they stay null
        /// until Bind.
        /// </summary>
        private uFrame.MVVM.Signal<StartIntroCommand> _StartIntro;
        
        private uFrame.MVVM.Signal<MatchGameCommand> _MatchGame;
        
        private uFrame.MVVM.Signal<MenuGameCommand> _MenuGame;

        /// <summary>
        /// Only forwards the event aggregator; no wrapper is created here, so a view model fresh
        /// from this constructor has every property null.
        /// </summary>
        public GameViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual GameStateMachine GameStateProperty {
            get {
                return this._GameStateProperty;
            }
            set {
                this._GameStateProperty = value;
            }
        }

        /// <summary>
        /// Exposes the machine's current value typed as Invert.StateMachine.State; both accessors
        /// need Bind to have run first.
        /// </summary>
        public virtual Invert.StateMachine.State GameState {
            get {
                return this.GameStateProperty.Value;
            }
            set {
                this.GameStateProperty.Value = value;
            }
        }

        /// <summary>
        /// Replacing a wrapper through this setter swaps the whole observable object rather than
        /// its value; GameMode below sets the value.
        /// </summary>
        public virtual uFrame.MVVM.P<GameModes> GameModeProperty {
            get {
                return this._GameModeProperty;
            }
            set {
                this._GameModeProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<GameScopes> GameScopeProperty {
            get {
                return this._GameScopeProperty;
            }
            set {
                this._GameScopeProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<string> NameP1Property {
            get {
                return this._NameP1Property;
            }
            set {
                this._NameP1Property = value;
            }
        }

        public virtual uFrame.MVVM.P<string> NameP2Property {
            get {
                return this._NameP2Property;
            }
            set {
                this._NameP2Property = value;
            }
        }

        public virtual uFrame.MVVM.P<string> NameWinnerProperty {
            get {
                return this._NameWinnerProperty;
            }
            set {
                this._NameWinnerProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsP1Property {
            get {
                return this._IsP1Property;
            }
            set {
                this._IsP1Property = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsMachineActiveProperty {
            get {
                return this._IsMachineActiveProperty;
            }
            set {
                this._IsMachineActiveProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsAudioOnProperty {
            get {
                return this._IsAudioOnProperty;
            }
            set {
                this._IsAudioOnProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsWinnerP1Property {
            get {
                return this._IsWinnerP1Property;
            }
            set {
                this._IsWinnerP1Property = value;
            }
        }

        /// <summary>
        /// Reads and writes through the wrapper's Value, so once Bind is done, setting GameMode
        /// updates the observable GameModeProperty.
        /// </summary>
        public virtual GameModes GameMode {
            get {
                return this.GameModeProperty.Value;
            }
            set {
                this.GameModeProperty.Value = value;
            }
        }

        public virtual GameScopes GameScope {
            get {
                return this.GameScopeProperty.Value;
            }
            set {
                this.GameScopeProperty.Value = value;
            }
        }

        public virtual string NameP1 {
            get {
                return this.NameP1Property.Value;
            }
            set {
                this.NameP1Property.Value = value;
            }
        }

        public virtual string NameP2 {
            get {
                return this.NameP2Property.Value;
            }
            set {
                this.NameP2Property.Value = value;
            }
        }

        public virtual string NameWinner {
            get {
                return this.NameWinnerProperty.Value;
            }
            set {
                this.NameWinnerProperty.Value = value;
            }
        }

        public virtual bool IsP1 {
            get {
                return this.IsP1Property.Value;
            }
            set {
                this.IsP1Property.Value = value;
            }
        }

        public virtual bool IsMachineActive {
            get {
                return this.IsMachineActiveProperty.Value;
            }
            set {
                this.IsMachineActiveProperty.Value = value;
            }
        }

        public virtual bool IsAudioOn {
            get {
                return this.IsAudioOnProperty.Value;
            }
            set {
                this.IsAudioOnProperty.Value = value;
            }
        }

        public virtual bool IsWinnerP1 {
            get {
                return this.IsWinnerP1Property.Value;
            }
            set {
                this.IsWinnerP1Property.Value = value;
            }
        }

        public virtual uFrame.MVVM.Signal<StartIntroCommand> StartIntro {
            get {
                return this._StartIntro;
            }
            set {
                this._StartIntro = value;
            }
        }

        public virtual uFrame.MVVM.Signal<MatchGameCommand> MatchGame {
            get {
                return this._MatchGame;
            }
            set {
                this._MatchGame = value;
            }
        }

        public virtual uFrame.MVVM.Signal<MenuGameCommand> MenuGame {
            get {
                return this._MenuGame;
            }
            set {
                this._MenuGame = value;
            }
        }

        /// <summary>
        /// Creates the command signals, the properties and the game state machine of this view model.
        /// </summary>
        public override void Bind() {
            // The base binding runs first; then each call builds new wrappers, so references to
            // wrappers taken before a repeated Bind keep pointing at the discarded ones.
            base.Bind();
            this.StartIntro = new uFrame.MVVM.Signal<StartIntroCommand>(this);
            this.MatchGame = new uFrame.MVVM.Signal<MatchGameCommand>(this);
            this.MenuGame = new uFrame.MVVM.Signal<MenuGameCommand>(this);
            // Each property wrapper gets this view model and the same name that Read and Write use
            // as its stream key.
            this._GameModeProperty = new uFrame.MVVM.P<GameModes>(this, "GameMode");
            this._GameScopeProperty = new uFrame.MVVM.P<GameScopes>(this, "GameScope");
            this._NameP1Property = new uFrame.MVVM.P<string>(this, "NameP1");
            this._NameP2Property = new uFrame.MVVM.P<string>(this, "NameP2");
            this._NameWinnerProperty = new uFrame.MVVM.P<string>(this, "NameWinner");
            this._IsP1Property = new uFrame.MVVM.P<bool>(this, "IsP1");
            this._IsMachineActiveProperty = new uFrame.MVVM.P<bool>(this, "IsMachineActive");
            this._IsAudioOnProperty = new uFrame.MVVM.P<bool>(this, "IsAudioOn");
            this._IsWinnerP1Property = new uFrame.MVVM.P<bool>(this, "IsWinnerP1");
            // The state machine is created last, with the name "GameState" matching the key Write
            // and Read use.
            this._GameStateProperty = new GameStateMachine(this, "GameState");
        }

        /// <summary>
        /// A shortcut method that executes the StartIntroCommand
        /// </summary>
        public virtual void ExecuteStartIntro() {
            // Each call sends a new StartIntroCommand through the signal; the signal is null
            // before Bind.
            this.StartIntro.OnNext(new StartIntroCommand());
        }

        /// <summary>
        /// A shortcut method that executes the MatchGameCommand
        /// </summary>
        public virtual void ExecuteMatchGame() {
            // Same as ExecuteStartIntro, with a new MatchGameCommand on MatchGame.
            this.MatchGame.OnNext(new MatchGameCommand());
        }

        /// <summary>
        /// A shortcut method that executes the MenuGameCommand
        /// </summary>
        public virtual void ExecuteMenuGame() {
            // Sends a new MenuGameCommand on MenuGame; needs Bind first like the other two.
            this.MenuGame.OnNext(new MenuGameCommand());
        }

        /// <summary>
        /// This method is used by the uFrame Serializer to load the view model from a stream.
        /// </summary>
        public override void Read(uFrame.Serialization.ISerializerStream stream) {
            // The base reads its own data first, mirroring Write, where base.Write also runs
            // before this class's keys.
            base.Read(stream);
            // The state goes first: the stored name, which Write took from the current state's
            // Name, is handed to SetState on the existing machine, so Bind must have created it.
            this._GameStateProperty.SetState(stream.DeserializeString("GameState"));
            // Ints are cast back to the enums; a C# cast accepts any int, so a stored number with
            // no matching GameModes member still loads as that number. For example, a GameMode
            // written as 2 comes back as (GameModes)2.
            GameMode = ((GameModes)(stream.DeserializeInt("GameMode")));
            GameScope = ((GameScopes)(stream.DeserializeInt("GameScope")));
            // Strings and flags are read by the same keys Write uses; each assignment goes through
            // the value setter and so through its wrapper.
            this.NameP1 = stream.DeserializeString("NameP1");
            this.NameP2 = stream.DeserializeString("NameP2");
            this.NameWinner = stream.DeserializeString("NameWinner");
            this.IsP1 = stream.DeserializeBool("IsP1");
            this.IsMachineActive = stream.DeserializeBool("IsMachineActive");
            this.IsAudioOn = stream.DeserializeBool("IsAudioOn");
            this.IsWinnerP1 = stream.DeserializeBool("IsWinnerP1");
        }

        /// <summary>
        /// This method is used by the uFrame serializer to persist the properties of this view model in a stream.
        /// </summary>
        public override void Write(uFrame.Serialization.ISerializerStream stream) {
            base.Write(stream);
            // Keys written here must match the keys Read uses, one for one.
            stream.SerializeString("GameState", this.GameState.Name);
            // Enums are saved as their underlying int, which Read casts back.
            stream.SerializeInt("GameMode", ((int)(this.GameMode)));
            stream.SerializeInt("GameScope", ((int)(this.GameScope)));
            stream.SerializeString("NameP1", this.NameP1);
            stream.SerializeString("NameP2", this.NameP2);
            stream.SerializeString("NameWinner", this.NameWinner);
            stream.SerializeBool("IsP1", this.IsP1);
            stream.SerializeBool("IsMachineActive", this.IsMachineActive);
            stream.SerializeBool("IsAudioOn", this.IsAudioOn);
            stream.SerializeBool("IsWinnerP1", this.IsWinnerP1);
        }

        /// <summary>
        /// Calls the base first, so inherited commands are listed before these three.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType typeof(void) marks each of the three commands as taking no argument,
            // matching the parameterless Execute methods.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("StartIntro", this.StartIntro) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MatchGame", this.MatchGame) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuGame", this.MenuGame) {
                        ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // One entry per property, in the same order as Bind creates them, except that the
            // state machine comes first here and last in Bind.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GameStateProperty, false, false, false, false));
            // The third flag is true only for GameMode and GameScope, the two enum-typed
            // properties; every other entry passes false for all four flags.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GameModeProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GameScopeProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._NameP1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._NameP2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._NameWinnerProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsP1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsMachineActiveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsAudioOnProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsWinnerP1Property, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Concrete view model that the loader creates and registers; it adds nothing beyond passing
    /// the aggregator to the base.
    /// </summary>
    public class GameViewModel : GameViewModelBase {

        public GameViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
