/*
 * Implements a menu view model for the uFrame MVVM framework as a base class holding the menu's
 * observable state, two state machines and a set of command signals, plus an empty concrete
 * subclass. Bind must run before anything else touches these members, because it is the only place
 * the signals, observable properties and state machines are created. Each Execute method wraps a
 * fresh command object and pushes it through the matching signal, where subscribers elsewhere
 * receive it. Read and Write move the menu state through a serializer stream under fixed string
 * keys. FillCommands and FillProperties list the same members so the framework can reach them by
 * name.
 */
namespace BlockingFiveNamespace
{
    
    
    /// <summary>
    /// Every member is kept as a raw framework object and exposed twice: an XProperty accessor
    /// hands out the observable object itself, and a plain X accessor reads or writes that object's
    /// Value. Until Bind has run, all fields here are null, so a plain accessor or Execute method
    /// used earlier throws a NullReferenceException.
    /// </summary>
    public class MenuViewModelBase : uFrame.MVVM.ViewModel
    {
        
        /// <summary>
        /// Primary menu state machine. Its current state is read and written through MenuState, and
        /// Write saves that state by name.
        /// </summary>
        private MenuStateMachine _MenuStateProperty;
        
        /// <summary>
        /// A second, separate instance of the same machine type, exposed as BackState and saved
        /// under its own key.
        /// </summary>
        private MenuStateMachine _BackStateProperty;
        
        /// <summary>
        /// Observable reference to another view model. This field and the next two are the only
        /// members saved as nested objects, and only when the stream asks for deep serialization.
        /// </summary>
        private uFrame.MVVM.P<GameViewModel> _GameProperty;
        
        private uFrame.MVVM.P<MatchViewModel> _MatchProperty;
        
        private uFrame.MVVM.P<GameCameraViewModel> _GamecamProperty;
        
        /// <summary>
        /// Boolean flag, created in Bind and persisted by Read and Write under the key
        /// "IsMenuReady".
        /// </summary>
        private uFrame.MVVM.P<bool> _IsMenuReadyProperty;
        
        private uFrame.MVVM.P<bool> _IsMenyeditAllowedProperty;
        
        /// <summary>
        /// Observable text, created in Bind and listed in FillProperties alongside the other
        /// properties.
        /// </summary>
        private uFrame.MVVM.P<string> _P1WininfoProperty;
        
        private uFrame.MVVM.P<string> _P2WininfoProperty;
        
        private uFrame.MVVM.P<bool> _IsRememberNamesProperty;
        
        /// <summary>
        /// Command signals, one per command type. Each one is created in Bind and fed only by the
        /// Execute method of the same name.
        /// </summary>
        private uFrame.MVVM.Signal<MenuMachineCommand> _MenuMachine;
        
        private uFrame.MVVM.Signal<MenuHotseatCommand> _MenuHotseat;
        
        private uFrame.MVVM.Signal<MenuTutorialCommand> _MenuTutorial;
        
        private uFrame.MVVM.Signal<MenuMultiplayerCommand> _MenuMultiplayer;
        
        private uFrame.MVVM.Signal<MenuSetupMatchCommand> _MenuSetupMatch;
        
        private uFrame.MVVM.Signal<MenuStartMatchCommand> _MenuStartMatch;
        
        private uFrame.MVVM.Signal<MenuBackCommand> _MenuBack;
        
        private uFrame.MVVM.Signal<MenuReturnCommand> _MenuReturn;
        
        private uFrame.MVVM.Signal<MatchIntroMenuCommand> _MatchIntroMenu;
        
        private uFrame.MVVM.Signal<MatchOverMenuCommand> _MatchOverMenu;
        
        private uFrame.MVVM.Signal<ReviewMenuCommand> _ReviewMenu;
        
        private uFrame.MVVM.Signal<MainMenuCommand> _MainMenu;
        
        private uFrame.MVVM.Signal<OptionsMenuCommand> _OptionsMenu;
        
        private uFrame.MVVM.Signal<MenuFirstMoveCommand> _MenuFirstMove;
        
        private uFrame.MVVM.Signal<OnTutorialMenuCommand> _OnTutorialMenu;
        
        private uFrame.MVVM.Signal<OnMatchoverMenuCommand> _OnMatchoverMenu;
        
        private uFrame.MVVM.Signal<SetupMenuCommand> _SetupMenu;
        
        private uFrame.MVVM.Signal<OnShowOptionsMenuCommand> _OnShowOptionsMenu;
        
        public MenuViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Returns the machine object itself. Assigning here replaces the whole machine, while
        /// MenuState changes the current state inside the existing one.
        /// </summary>
        public virtual MenuStateMachine MenuStateProperty
        {
            get
            {
                return this._MenuStateProperty;
            }
            set
            {
                this._MenuStateProperty = value;
            }
        }
        
        public virtual MenuStateMachine BackStateProperty
        {
            get
            {
                return this._BackStateProperty;
            }
            set
            {
                this._BackStateProperty = value;
            }
        }
        
        /// <summary>
        /// Shortcut to the current state of MenuStateProperty. Write reads this state's Name, so
        /// the state must not be null when saving.
        /// </summary>
        public virtual Invert.StateMachine.State MenuState
        {
            get
            {
                return this.MenuStateProperty.Value;
            }
            set
            {
                this.MenuStateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Shortcut to the current state of the second machine. It is independent of MenuState and
        /// is saved under "BackState".
        /// </summary>
        public virtual Invert.StateMachine.State BackState
        {
            get
            {
                return this.BackStateProperty.Value;
            }
            set
            {
                this.BackStateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Hands out the observable wrapper itself, for subscribing or binding. Assigning here
        /// swaps the wrapper object, whereas Game changes the value inside the current wrapper.
        /// </summary>
        public virtual uFrame.MVVM.P<GameViewModel> GameProperty
        {
            get
            {
                return this._GameProperty;
            }
            set
            {
                this._GameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<MatchViewModel> MatchProperty
        {
            get
            {
                return this._MatchProperty;
            }
            set
            {
                this._MatchProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<GameCameraViewModel> GamecamProperty
        {
            get
            {
                return this._GamecamProperty;
            }
            set
            {
                this._GamecamProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsMenuReadyProperty
        {
            get
            {
                return this._IsMenuReadyProperty;
            }
            set
            {
                this._IsMenuReadyProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsMenyeditAllowedProperty
        {
            get
            {
                return this._IsMenyeditAllowedProperty;
            }
            set
            {
                this._IsMenyeditAllowedProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<string> P1WininfoProperty
        {
            get
            {
                return this._P1WininfoProperty;
            }
            set
            {
                this._P1WininfoProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<string> P2WininfoProperty
        {
            get
            {
                return this._P2WininfoProperty;
            }
            set
            {
                this._P2WininfoProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsRememberNamesProperty
        {
            get
            {
                return this._IsRememberNamesProperty;
            }
            set
            {
                this._IsRememberNamesProperty = value;
            }
        }
        
        /// <summary>
        /// Reads or writes the value held by GameProperty. Read assigns through this setter, and
        /// only when deep serialization is on.
        /// </summary>
        public virtual GameViewModel Game
        {
            get
            {
                return this.GameProperty.Value;
            }
            set
            {
                this.GameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Value held by MatchProperty; it is saved and restored as a nested object under deep
        /// serialization, like Game.
        /// </summary>
        public virtual MatchViewModel Match
        {
            get
            {
                return this.MatchProperty.Value;
            }
            set
            {
                this.MatchProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Value held by GamecamProperty, handled by Read and Write in the same way as Game and
        /// Match.
        /// </summary>
        public virtual GameCameraViewModel Gamecam
        {
            get
            {
                return this.GamecamProperty.Value;
            }
            set
            {
                this.GamecamProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Boolean shortcut over IsMenuReadyProperty and one of the three flags that Write saves.
        /// </summary>
        public virtual bool IsMenuReady
        {
            get
            {
                return this.IsMenuReadyProperty.Value;
            }
            set
            {
                this.IsMenuReadyProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Boolean shortcut over IsMenyeditAllowedProperty, saved and restored under the key
        /// "IsMenyeditAllowed".
        /// </summary>
        public virtual bool IsMenyeditAllowed
        {
            get
            {
                return this.IsMenyeditAllowedProperty.Value;
            }
            set
            {
                this.IsMenyeditAllowedProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads or writes the text held by P1WininfoProperty.
        /// </summary>
        public virtual string P1Wininfo
        {
            get
            {
                return this.P1WininfoProperty.Value;
            }
            set
            {
                this.P1WininfoProperty.Value = value;
            }
        }
        
        public virtual string P2Wininfo
        {
            get
            {
                return this.P2WininfoProperty.Value;
            }
            set
            {
                this.P2WininfoProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Boolean shortcut over IsRememberNamesProperty and the last value written by Write.
        /// </summary>
        public virtual bool IsRememberNames
        {
            get
            {
                return this.IsRememberNamesProperty.Value;
            }
            set
            {
                this.IsRememberNamesProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Exposes the signal so callers can subscribe to it. Bind assigns a new signal through
        /// this setter, replacing any signal set before Bind ran.
        /// </summary>
        public virtual uFrame.MVVM.Signal<MenuMachineCommand> MenuMachine
        {
            get
            {
                return this._MenuMachine;
            }
            set
            {
                this._MenuMachine = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MenuHotseatCommand> MenuHotseat
        {
            get
            {
                return this._MenuHotseat;
            }
            set
            {
                this._MenuHotseat = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MenuTutorialCommand> MenuTutorial
        {
            get
            {
                return this._MenuTutorial;
            }
            set
            {
                this._MenuTutorial = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MenuMultiplayerCommand> MenuMultiplayer
        {
            get
            {
                return this._MenuMultiplayer;
            }
            set
            {
                this._MenuMultiplayer = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MenuSetupMatchCommand> MenuSetupMatch
        {
            get
            {
                return this._MenuSetupMatch;
            }
            set
            {
                this._MenuSetupMatch = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MenuStartMatchCommand> MenuStartMatch
        {
            get
            {
                return this._MenuStartMatch;
            }
            set
            {
                this._MenuStartMatch = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MenuBackCommand> MenuBack
        {
            get
            {
                return this._MenuBack;
            }
            set
            {
                this._MenuBack = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MenuReturnCommand> MenuReturn
        {
            get
            {
                return this._MenuReturn;
            }
            set
            {
                this._MenuReturn = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MatchIntroMenuCommand> MatchIntroMenu
        {
            get
            {
                return this._MatchIntroMenu;
            }
            set
            {
                this._MatchIntroMenu = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MatchOverMenuCommand> MatchOverMenu
        {
            get
            {
                return this._MatchOverMenu;
            }
            set
            {
                this._MatchOverMenu = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ReviewMenuCommand> ReviewMenu
        {
            get
            {
                return this._ReviewMenu;
            }
            set
            {
                this._ReviewMenu = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MainMenuCommand> MainMenu
        {
            get
            {
                return this._MainMenu;
            }
            set
            {
                this._MainMenu = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OptionsMenuCommand> OptionsMenu
        {
            get
            {
                return this._OptionsMenu;
            }
            set
            {
                this._OptionsMenu = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MenuFirstMoveCommand> MenuFirstMove
        {
            get
            {
                return this._MenuFirstMove;
            }
            set
            {
                this._MenuFirstMove = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OnTutorialMenuCommand> OnTutorialMenu
        {
            get
            {
                return this._OnTutorialMenu;
            }
            set
            {
                this._OnTutorialMenu = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OnMatchoverMenuCommand> OnMatchoverMenu
        {
            get
            {
                return this._OnMatchoverMenu;
            }
            set
            {
                this._OnMatchoverMenu = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SetupMenuCommand> SetupMenu
        {
            get
            {
                return this._SetupMenu;
            }
            set
            {
                this._SetupMenu = value;
            }
        }
        
        /// <summary>
        /// This signal carries a bool, the only command here with a boolean argument.
        /// </summary>
        public virtual uFrame.MVVM.Signal<OnShowOptionsMenuCommand> OnShowOptionsMenu
        {
            get
            {
                return this._OnShowOptionsMenu;
            }
            set
            {
                this._OnShowOptionsMenu = value;
            }
        }
        
        /// <summary>
        /// Creates every signal, observable property and state machine, each bound to this view
        /// model as its owner. base.Bind runs first so the framework's own setup is in place before
        /// these members exist. Signals are assigned through their virtual setters, but properties
        /// and machines go straight into fields, so an overriding setter only sees the signal
        /// assignments.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.MenuMachine = new uFrame.MVVM.Signal<MenuMachineCommand>(this);
            this.MenuHotseat = new uFrame.MVVM.Signal<MenuHotseatCommand>(this);
            this.MenuTutorial = new uFrame.MVVM.Signal<MenuTutorialCommand>(this);
            this.MenuMultiplayer = new uFrame.MVVM.Signal<MenuMultiplayerCommand>(this);
            this.MenuSetupMatch = new uFrame.MVVM.Signal<MenuSetupMatchCommand>(this);
            this.MenuStartMatch = new uFrame.MVVM.Signal<MenuStartMatchCommand>(this);
            this.MenuBack = new uFrame.MVVM.Signal<MenuBackCommand>(this);
            this.MenuReturn = new uFrame.MVVM.Signal<MenuReturnCommand>(this);
            this.MatchIntroMenu = new uFrame.MVVM.Signal<MatchIntroMenuCommand>(this);
            this.MatchOverMenu = new uFrame.MVVM.Signal<MatchOverMenuCommand>(this);
            this.ReviewMenu = new uFrame.MVVM.Signal<ReviewMenuCommand>(this);
            this.MainMenu = new uFrame.MVVM.Signal<MainMenuCommand>(this);
            this.OptionsMenu = new uFrame.MVVM.Signal<OptionsMenuCommand>(this);
            this.MenuFirstMove = new uFrame.MVVM.Signal<MenuFirstMoveCommand>(this);
            this.OnTutorialMenu = new uFrame.MVVM.Signal<OnTutorialMenuCommand>(this);
            this.OnMatchoverMenu = new uFrame.MVVM.Signal<OnMatchoverMenuCommand>(this);
            this.SetupMenu = new uFrame.MVVM.Signal<SetupMenuCommand>(this);
            this.OnShowOptionsMenu = new uFrame.MVVM.Signal<OnShowOptionsMenuCommand>(this);
            // The name passed to each property here is the same string Read and Write use as its
            // serializer key, for example "Game".
            this._GameProperty = new uFrame.MVVM.P<GameViewModel>(this, "Game");
            this._MatchProperty = new uFrame.MVVM.P<MatchViewModel>(this, "Match");
            this._GamecamProperty = new uFrame.MVVM.P<GameCameraViewModel>(this, "Gamecam");
            this._IsMenuReadyProperty = new uFrame.MVVM.P<bool>(this, "IsMenuReady");
            this._IsMenyeditAllowedProperty = new uFrame.MVVM.P<bool>(this, "IsMenyeditAllowed");
            this._P1WininfoProperty = new uFrame.MVVM.P<string>(this, "P1Wininfo");
            this._P2WininfoProperty = new uFrame.MVVM.P<string>(this, "P2Wininfo");
            this._IsRememberNamesProperty = new uFrame.MVVM.P<bool>(this, "IsRememberNames");
            // The two machines are separate instances of one type, so MenuState and BackState
            // change independently of each other.
            this._MenuStateProperty = new MenuStateMachine(this, "MenuState");
            this._BackStateProperty = new MenuStateMachine(this, "BackState");
        }
        
        /// <summary>
        /// Pushes a new, empty MenuMachineCommand into its signal. A new command object is built on
        /// every call, so no two calls share an instance.
        /// </summary>
        public virtual void ExecuteMenuMachine()
        {
            this.MenuMachine.OnNext(new MenuMachineCommand());
        }
        
        /// <summary>
        /// Same pattern as ExecuteMenuMachine: one new parameterless command per call, sent through
        /// the signal of the same name.
        /// </summary>
        public virtual void ExecuteMenuHotseat()
        {
            this.MenuHotseat.OnNext(new MenuHotseatCommand());
        }
        
        public virtual void ExecuteMenuTutorial()
        {
            this.MenuTutorial.OnNext(new MenuTutorialCommand());
        }
        
        public virtual void ExecuteMenuMultiplayer()
        {
            this.MenuMultiplayer.OnNext(new MenuMultiplayerCommand());
        }
        
        public virtual void ExecuteMenuSetupMatch()
        {
            this.MenuSetupMatch.OnNext(new MenuSetupMatchCommand());
        }
        
        public virtual void ExecuteMenuStartMatch()
        {
            this.MenuStartMatch.OnNext(new MenuStartMatchCommand());
        }
        
        /// <summary>
        /// Sends a MenuBackCommand. The view model itself reacts to none of these commands, so what
        /// "back" does depends entirely on the signal's subscribers.
        /// </summary>
        public virtual void ExecuteMenuBack()
        {
            this.MenuBack.OnNext(new MenuBackCommand());
        }
        
        public virtual void ExecuteMenuReturn()
        {
            this.MenuReturn.OnNext(new MenuReturnCommand());
        }
        
        public virtual void ExecuteMatchIntroMenu()
        {
            this.MatchIntroMenu.OnNext(new MatchIntroMenuCommand());
        }
        
        public virtual void ExecuteMatchOverMenu()
        {
            this.MatchOverMenu.OnNext(new MatchOverMenuCommand());
        }
        
        public virtual void ExecuteReviewMenu()
        {
            this.ReviewMenu.OnNext(new ReviewMenuCommand());
        }
        
        public virtual void ExecuteMainMenu()
        {
            this.MainMenu.OnNext(new MainMenuCommand());
        }
        
        public virtual void ExecuteOptionsMenu()
        {
            this.OptionsMenu.OnNext(new OptionsMenuCommand());
        }
        
        public virtual void ExecuteMenuFirstMove()
        {
            this.MenuFirstMove.OnNext(new MenuFirstMoveCommand());
        }
        
        /// <summary>
        /// Copies the caller's string into the command's Argument, matching the string parameter
        /// type registered for this command in FillCommands. The value is passed on unchanged,
        /// including null.
        /// </summary>
        public virtual void ExecuteOnTutorialMenu(string argument)
        {
            this.OnTutorialMenu.OnNext(new OnTutorialMenuCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Like ExecuteOnTutorialMenu: a string argument travels inside the command's Argument.
        /// </summary>
        public virtual void ExecuteOnMatchoverMenu(string argument)
        {
            this.OnMatchoverMenu.OnNext(new OnMatchoverMenuCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteSetupMenu()
        {
            this.SetupMenu.OnNext(new SetupMenuCommand());
        }
        
        /// <summary>
        /// Wraps a bool in the command's Argument. This is the only command registered with a bool
        /// parameter type.
        /// </summary>
        public virtual void ExecuteOnShowOptionsMenu(bool argument)
        {
            this.OnShowOptionsMenu.OnNext(new OnShowOptionsMenuCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Restores the state that Write saved, using the same keys. base.Read runs first so the
        /// inherited entries are consumed before this class's entries. The nested view models are
        /// read only when DeepSerialize is set; otherwise Game, Match and Gamecam keep whatever
        /// values they already hold.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                this.Game = stream.DeserializeObject<GameViewModel>("Game");
            }
            if (stream.DeepSerialize)
            {
                this.Match = stream.DeserializeObject<MatchViewModel>("Match");
            }
            if (stream.DeepSerialize)
            {
                this.Gamecam = stream.DeserializeObject<GameCameraViewModel>("Gamecam");
            }
            // Each machine is restored from the state name that Write stored. This code uses the
            // fields directly, so Bind must have run first or the call throws.
            _MenuStateProperty.SetState(stream.DeserializeString("MenuState"));
            _BackStateProperty.SetState(stream.DeserializeString("BackState"));
            // Each flag is assigned through its plain accessor, which means into the Value of the
            // existing observable property rather than as a new property object.
            this.IsMenuReady = stream.DeserializeBool("IsMenuReady");
            this.IsMenyeditAllowed = stream.DeserializeBool("IsMenyeditAllowed");
            this.IsRememberNames = stream.DeserializeBool("IsRememberNames");
        }
        
        /// <summary>
        /// Mirrors Read: base data first, nested view models only under deep serialization, then
        /// the two state names and the three flags. The keys in the two methods must stay
        /// identical, so a rename here needs the same rename in Read.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("Game", this.Game);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("Match", this.Match);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("Gamecam", this.Gamecam);
            }
            // Only the state's Name is stored, not the state object, and Read turns it back into a
            // state with SetState. A null current state makes this line throw.
            stream.SerializeString("MenuState", this.MenuState.Name);
            stream.SerializeString("BackState", this.BackState.Name);
            stream.SerializeBool("IsMenuReady", this.IsMenuReady);
            stream.SerializeBool("IsMenyeditAllowed", this.IsMenyeditAllowed);
            stream.SerializeBool("IsRememberNames", this.IsRememberNames);
        }
        
        /// <summary>
        /// Registers the 18 command signals under their names, each with the argument type its
        /// Execute method takes: void for the parameterless ones, string for OnTutorialMenu and
        /// OnMatchoverMenu, and bool for OnShowOptionsMenu. The entries read the signal properties,
        /// so if this runs before Bind they hold null.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuMachine", MenuMachine) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuHotseat", MenuHotseat) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuTutorial", MenuTutorial) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuMultiplayer", this.MenuMultiplayer) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuSetupMatch", MenuSetupMatch) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuStartMatch", MenuStartMatch) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuBack", MenuBack) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuReturn", MenuReturn) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MatchIntroMenu", MatchIntroMenu) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MatchOverMenu", MatchOverMenu) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ReviewMenu", ReviewMenu) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MainMenu", MainMenu) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OptionsMenu", OptionsMenu) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MenuFirstMove", MenuFirstMove) { ParameterType = typeof(void) });
            // These two string-typed entries match the string parameters of ExecuteOnTutorialMenu
            // and ExecuteOnMatchoverMenu.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OnTutorialMenu", OnTutorialMenu) { ParameterType = typeof(string) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OnMatchoverMenu", OnMatchoverMenu) { ParameterType = typeof(string) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SetupMenu", SetupMenu) { ParameterType = typeof(void) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OnShowOptionsMenu", OnShowOptionsMenu) { ParameterType = typeof(bool) });
        }
        
        /// <summary>
        /// Registers the ten observable members from their backing fields, so a subclass that
        /// overrides an XProperty getter does not change what is listed here. The first flag is
        /// true only for Game, Match and Gamecam, the three entries that hold other view models,
        /// and every flag is false on the other seven.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GameProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._MatchProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GamecamProperty, true, false, false, false));
            // The state machines are listed like plain properties, after the three view-model
            // references and before the flags and text fields.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._MenuStateProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._BackStateProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsMenuReadyProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsMenyeditAllowedProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._P1WininfoProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._P2WininfoProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsRememberNamesProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds no members of its own: all state, commands and serialization come from
    /// MenuViewModelBase, and the constructor only passes the event aggregator up to it.
    /// </summary>
    public class MenuViewModel : MenuViewModelBase
    {
        
        public MenuViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
