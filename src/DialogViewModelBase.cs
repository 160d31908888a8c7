/*
 * Holds a dialog's state for uFrame MVVM bindings: a dialog state machine, reactive slots for the
 * current game and match view models and for the dialog's text and name, and eleven command
 * signals. Nothing is usable until Bind runs, because Bind creates every signal, every reactive
 * property and the state machine, and the wrapper properties and Execute methods all dereference
 * those objects. Each Execute method wraps a new command object and pushes it through its signal
 * with OnNext, so subscribers of that signal receive it. Read and Write persist the state by name,
 * and they persist the game and match only on deep serialization. FillCommands and FillProperties
 * describe the same members by name and type for the framework.
 */
using UnityEngine;

namespace BlockingFiveNamespace
{
    /// <summary>
    /// Every member is virtual, so a subclass such as DialogViewModel can override any accessor or
    /// Execute method. Overriding Bind needs a call to base.Bind, or the backing objects are never
    /// created.
    /// </summary>
    public class DialogViewModelBase : uFrame.MVVM.ViewModel
    {
        /// <summary>
        /// Null until Bind constructs it under the key DialogState. DialogState reads and writes
        /// its Value, and Read restores it from a saved state name.
        /// </summary>
        private DialogStateMachine _DialogStateProperty;
        
        /// <summary>
        /// Reactive slot for the game view model. Bind assigns the field directly, so an override
        /// of the GameProperty setter is not called at that point.
        /// </summary>
        private uFrame.MVVM.P<GameViewModel> _GameProperty;
        
        private uFrame.MVVM.P<MatchViewModel> _MatchProperty;
        
        private uFrame.MVVM.P<string> _DialogTextProperty;
        
        private uFrame.MVVM.P<string> _DialogNameProperty;
        
        /// <summary>
        /// Bind creates the signals through their public setters, unlike the P fields, which it
        /// assigns directly. Each Execute method publishes on exactly one of them.
        /// </summary>
        private uFrame.MVVM.Signal<CloseDiaCommand> _CloseDia;
        
        private uFrame.MVVM.Signal<GivingupDiaCommand> _GivingupDia;
        
        private uFrame.MVVM.Signal<ConfirmGiveupDiaCommand> _ConfirmGiveupDia;
        
        private uFrame.MVVM.Signal<WalkoverDiaCommand> _WalkoverDia;
        
        private uFrame.MVVM.Signal<WinnerDiaCommand> _WinnerDia;
        
        private uFrame.MVVM.Signal<RefreshDiaCommand> _RefreshDia;
        
        private uFrame.MVVM.Signal<ErrorDiaCommand> _ErrorDia;
        
        private uFrame.MVVM.Signal<ExitDiaCommand> _ExitDia;
        
        private uFrame.MVVM.Signal<DiaConfirmsExitCommand> _DiaConfirmsExit;
        
        private uFrame.MVVM.Signal<OnMatchoverDiaCommand> _OnMatchoverDia;
        
        private uFrame.MVVM.Signal<OnTutorialDiaCommand> _OnTutorialDia;
        
        /// <summary>
        /// Only passes the aggregator to the base class. No field is set here, so all of them stay
        /// null until Bind.
        /// </summary>
        public DialogViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual DialogStateMachine DialogStateProperty
        {
            get
            {
                return this._DialogStateProperty;
            }
            set
            {
                this._DialogStateProperty = value;
            }
        }
        
        /// <summary>
        /// Shortcut to the state machine's current state. It throws NullReferenceException before
        /// Bind because DialogStateProperty is still null. Write reads this state's Name, so it
        /// fails if the state is null at that moment.
        /// </summary>
        public virtual Invert.StateMachine.State DialogState
        {
            get
            {
                return this.DialogStateProperty.Value;
            }
            set
            {
                this.DialogStateProperty.Value = value;
            }
        }
        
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
        
        public virtual uFrame.MVVM.P<string> DialogTextProperty
        {
            get
            {
                return this._DialogTextProperty;
            }
            set
            {
                this._DialogTextProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<string> DialogNameProperty
        {
            get
            {
                return this._DialogNameProperty;
            }
            set
            {
                this._DialogNameProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through GameProperty.Value, so an assignment here updates the
        /// reactive slot and is seen by its subscribers, not stored in a plain field.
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
        /// Like Game, this wrapper throws before Bind. DialogText is never serialized by Read or
        /// Write, so it does not survive a save and load.
        /// </summary>
        public virtual string DialogText
        {
            get
            {
                return this.DialogTextProperty.Value;
            }
            set
            {
                this.DialogTextProperty.Value = value;
            }
        }
        
        public virtual string DialogName
        {
            get
            {
                return this.DialogNameProperty.Value;
            }
            set
            {
                this.DialogNameProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<CloseDiaCommand> CloseDia
        {
            get
            {
                return this._CloseDia;
            }
            set
            {
                this._CloseDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GivingupDiaCommand> GivingupDia
        {
            get
            {
                return this._GivingupDia;
            }
            set
            {
                this._GivingupDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ConfirmGiveupDiaCommand> ConfirmGiveupDia
        {
            get
            {
                return this._ConfirmGiveupDia;
            }
            set
            {
                this._ConfirmGiveupDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<WalkoverDiaCommand> WalkoverDia
        {
            get
            {
                return this._WalkoverDia;
            }
            set
            {
                this._WalkoverDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<WinnerDiaCommand> WinnerDia
        {
            get
            {
                return this._WinnerDia;
            }
            set
            {
                this._WinnerDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<RefreshDiaCommand> RefreshDia
        {
            get
            {
                return this._RefreshDia;
            }
            set
            {
                this._RefreshDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ErrorDiaCommand> ErrorDia
        {
            get
            {
                return this._ErrorDia;
            }
            set
            {
                this._ErrorDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ExitDiaCommand> ExitDia
        {
            get
            {
                return this._ExitDia;
            }
            set
            {
                this._ExitDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<DiaConfirmsExitCommand> DiaConfirmsExit
        {
            get
            {
                return this._DiaConfirmsExit;
            }
            set
            {
                this._DiaConfirmsExit = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OnMatchoverDiaCommand> OnMatchoverDia
        {
            get
            {
                return this._OnMatchoverDia;
            }
            set
            {
                this._OnMatchoverDia = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OnTutorialDiaCommand> OnTutorialDia
        {
            get
            {
                return this._OnTutorialDia;
            }
            set
            {
                this._OnTutorialDia = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then builds the eleven signals, the four reactive properties and,
        /// last, the state machine, passing this as owner to each. A second call replaces every
        /// object, so subscriptions made on the old objects no longer receive anything.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.CloseDia = new uFrame.MVVM.Signal<CloseDiaCommand>(this);
            this.GivingupDia = new uFrame.MVVM.Signal<GivingupDiaCommand>(this);
            this.ConfirmGiveupDia = new uFrame.MVVM.Signal<ConfirmGiveupDiaCommand>(this);
            this.WalkoverDia = new uFrame.MVVM.Signal<WalkoverDiaCommand>(this);
            this.WinnerDia = new uFrame.MVVM.Signal<WinnerDiaCommand>(this);
            this.RefreshDia = new uFrame.MVVM.Signal<RefreshDiaCommand>(this);
            this.ErrorDia = new uFrame.MVVM.Signal<ErrorDiaCommand>(this);
            this.ExitDia = new uFrame.MVVM.Signal<ExitDiaCommand>(this);
            this.DiaConfirmsExit = new uFrame.MVVM.Signal<DiaConfirmsExitCommand>(this);
            this.OnMatchoverDia = new uFrame.MVVM.Signal<OnMatchoverDiaCommand>(this);
            this.OnTutorialDia = new uFrame.MVVM.Signal<OnTutorialDiaCommand>(this);
            // These name strings match the wrapper property names. For Game, Match and DialogState
            // they also match the keys used in Read and Write, so a rename has to change all of
            // them together.
            this._GameProperty = new uFrame.MVVM.P<GameViewModel>(this, "Game");
            this._MatchProperty = new uFrame.MVVM.P<MatchViewModel>(this, "Match");
            this._DialogTextProperty = new uFrame.MVVM.P<string>(this, "DialogText");
            this._DialogNameProperty = new uFrame.MVVM.P<string>(this, "DialogName");
            this._DialogStateProperty = new DialogStateMachine(this, "DialogState");
        }
        
        /// <summary>
        /// Each call builds a new CloseDiaCommand, so handlers never share an instance between
        /// calls. It throws if Bind has not yet created the signal.
        /// </summary>
        public virtual void ExecuteCloseDia()
        {
            this.CloseDia.OnNext(new CloseDiaCommand());
        }
        
        public virtual void ExecuteGivingupDia()
        {
            this.GivingupDia.OnNext(new GivingupDiaCommand());
        }
        
        public virtual void ExecuteConfirmGiveupDia()
        {
            this.ConfirmGiveupDia.OnNext(new ConfirmGiveupDiaCommand());
        }
        
        public virtual void ExecuteWalkoverDia()
        {
            this.WalkoverDia.OnNext(new WalkoverDiaCommand());
        }
        
        public virtual void ExecuteWinnerDia()
        {
            this.WinnerDia.OnNext(new WinnerDiaCommand());
        }
        
        public virtual void ExecuteRefreshDia()
        {
            this.RefreshDia.OnNext(new RefreshDiaCommand());
        }
        
        public virtual void ExecuteErrorDia()
        {
            this.ErrorDia.OnNext(new ErrorDiaCommand());
        }
        
        public virtual void ExecuteExitDia()
        {
            this.ExitDia.OnNext(new ExitDiaCommand());
        }
        
        public virtual void ExecuteDiaConfirmsExit()
        {
            this.DiaConfirmsExit.OnNext(new DiaConfirmsExitCommand());
        }
        
        /// <summary>
        /// The argument is stored in the command's Argument before the command is published. For
        /// example, ExecuteOnMatchoverDia("x") sends one OnMatchoverDiaCommand whose Argument is
        /// "x". A null argument is passed on as null.
        /// </summary>
        public virtual void ExecuteOnMatchoverDia(string argument)
        {
            this.OnMatchoverDia.OnNext(new OnMatchoverDiaCommand() { 
                        Argument = argument});
        }
        
        public virtual void ExecuteOnTutorialDia(string argument)
        {
            this.OnTutorialDia.OnNext(new OnTutorialDiaCommand() { 
                        Argument = argument});
        }
        
        /// <summary>
        /// Restores in the same order Write stores: base members first, then Game and Match only
        /// when DeepSerialize is true, then the dialog state by its saved name. On a shallow read,
        /// Game and Match keep whatever values they already held.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Write serializes Game and Match under exactly this condition, so the two methods
            // must stay symmetric for these keys to be present when read.
            if ((stream.DeepSerialize == true))
            {
                this.Game = stream.DeserializeObject<GameViewModel>("Game");
            }
            if ((stream.DeepSerialize == true))
            {
                this.Match = stream.DeserializeObject<MatchViewModel>("Match");
            }
            // The state is not deserialized as an object. SetState selects it from the name string
            // that Write stored from DialogState.Name.
            this._DialogStateProperty.SetState(stream.DeserializeString("DialogState"));
        }
        
        /// <summary>
        /// Writes base members, then Game and Match as nested objects only on deep serialization,
        /// then the current state's Name. DialogText and DialogName are not written, so Read has
        /// nothing to restore for them.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("Game", this.Game);
            }
            if ((stream.DeepSerialize == true))
            {
                stream.SerializeObject("Match", this.Match);
            }
            stream.SerializeString("DialogState", this.DialogState.Name);
        }
        
        /// <summary>
        /// Registers each signal under its command name with its argument type, after the base
        /// class's entries. typeof(void) marks a command whose Execute method takes no argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("CloseDia", this.CloseDia) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("GivingupDia", this.GivingupDia) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ConfirmGiveupDia", this.ConfirmGiveupDia) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("WalkoverDia", this.WalkoverDia) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("WinnerDia", this.WinnerDia) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("RefreshDia", this.RefreshDia) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ErrorDia", this.ErrorDia) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ExitDia", this.ExitDia) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("DiaConfirmsExit", this.DiaConfirmsExit) {
                        ParameterType = typeof(void)});
            // These two string-typed entries match ExecuteOnMatchoverDia and ExecuteOnTutorialDia,
            // the only Execute methods in this class that take an argument.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OnMatchoverDia", this.OnMatchoverDia) {
                        ParameterType = typeof(string)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OnTutorialDia", this.OnTutorialDia) {
                        ParameterType = typeof(string)});
        }
        
        /// <summary>
        /// Describes the five observable members. The first flag is true only for Game and Match,
        /// the two properties that hold view models; these are also the ones Read and Write handle
        /// only on deep serialization. The other three flags are false for all five entries.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GameProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._MatchProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DialogStateProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DialogTextProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DialogNameProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Concrete dialog view model. It adds no members and only forwards the aggregator, so it
    /// behaves exactly as DialogViewModelBase.
    /// </summary>
    public class DialogViewModel : DialogViewModelBase
    {
        public DialogViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
