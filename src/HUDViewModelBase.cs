/*
 * Holds the HUD's state for uFrame MVVM bindings: a HUD state machine, reactive slots for the game
 * and match view models and for an enum HUD mode, and thirteen command signals. Bind must run
 * before anything else, because it creates every signal, every reactive property and the state
 * machine that the wrapper properties and Execute methods dereference. Each Execute method builds
 * a new command, fills its Argument when it takes one, and publishes it with OnNext to the
 * signal's subscribers. Read and Write save the state by name and the mode as an int, and they
 * save the game and match only when deep serialization is on. FillCommands and FillProperties
 * register the same members with their parameter types and flags.
 */
using UnityEngine;

namespace BlockingFiveNamespace
{
    /// <summary>
    /// All members are virtual, so HUDViewModel or another subclass can replace accessors or
    /// Execute methods. An override of Bind must still call this one so that the backing objects
    /// exist.
    /// </summary>
    public class HUDViewModelBase : uFrame.MVVM.ViewModel
    {
        /// <summary>
        /// Null until Bind creates it under the key HudState. HudState reads and writes its Value,
        /// and Read restores it from a state name.
        /// </summary>
        private HudStateMachine _HudStateProperty;
        
        private uFrame.MVVM.P<GameViewModel> _GameProperty;
        
        private uFrame.MVVM.P<MatchViewModel> _MatchProperty;
        
        /// <summary>
        /// Reactive slot for the HUD mode. Its value is an enum that Write stores as its underlying
        /// int and Read casts back.
        /// </summary>
        private uFrame.MVVM.P<HudModes> _HudModeProperty;
        
        /// <summary>
        /// Signals are created in Bind through these public setters. The P fields and the state
        /// machine are instead assigned directly to their fields.
        /// </summary>
        private uFrame.MVVM.Signal<BlockingAlertCommand> _BlockingAlert;
        
        private uFrame.MVVM.Signal<GivingUpCommand> _GivingUp;
        
        private uFrame.MVVM.Signal<SetupHudCommand> _SetupHud;
        
        private uFrame.MVVM.Signal<ResumeHudCommand> _ResumeHud;
        
        private uFrame.MVVM.Signal<HideHudCommand> _HideHud;
        
        private uFrame.MVVM.Signal<MoveDoneHudCommand> _MoveDoneHud;
        
        private uFrame.MVVM.Signal<CollectingHudCommand> _CollectingHud;
        
        private uFrame.MVVM.Signal<ShortcircuitHudCommand> _ShortcircuitHud;
        
        private uFrame.MVVM.Signal<WinlineHudCommand> _WinlineHud;
        
        private uFrame.MVVM.Signal<GuiHitCommand> _GuiHit;
        
        private uFrame.MVVM.Signal<OnTutorialHudCommand> _OnTutorialHud;
        
        private uFrame.MVVM.Signal<OnBlockingHudCommand> _OnBlockingHud;
        
        private uFrame.MVVM.Signal<OnShowOptionsHudCommand> _OnShowOptionsHud;
        
        /// <summary>
        /// Only forwards the aggregator. Every field stays null until Bind runs.
        /// </summary>
        public HUDViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual HudStateMachine HudStateProperty
        {
            get
            {
                return this._HudStateProperty;
            }
            set
            {
                this._HudStateProperty = value;
            }
        }
        
        /// <summary>
        /// Current state of the HUD state machine. It throws NullReferenceException before Bind,
        /// and Write reads its Name, so writing fails if no state is set.
        /// </summary>
        public virtual Invert.StateMachine.State HudState
        {
            get
            {
                return this.HudStateProperty.Value;
            }
            set
            {
                this.HudStateProperty.Value = value;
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
        
        public virtual uFrame.MVVM.P<HudModes> HudModeProperty
        {
            get
            {
                return this._HudModeProperty;
            }
            set
            {
                this._HudModeProperty = value;
            }
        }
        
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
        /// Goes through HudModeProperty.Value, so setting the mode notifies that property's
        /// subscribers. Before Bind, HudModeProperty is null and this throws.
        /// </summary>
        public virtual HudModes HudMode
        {
            get
            {
                return this.HudModeProperty.Value;
            }
            set
            {
                this.HudModeProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<BlockingAlertCommand> BlockingAlert
        {
            get
            {
                return this._BlockingAlert;
            }
            set
            {
                this._BlockingAlert = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GivingUpCommand> GivingUp
        {
            get
            {
                return this._GivingUp;
            }
            set
            {
                this._GivingUp = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SetupHudCommand> SetupHud
        {
            get
            {
                return this._SetupHud;
            }
            set
            {
                this._SetupHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ResumeHudCommand> ResumeHud
        {
            get
            {
                return this._ResumeHud;
            }
            set
            {
                this._ResumeHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<HideHudCommand> HideHud
        {
            get
            {
                return this._HideHud;
            }
            set
            {
                this._HideHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<MoveDoneHudCommand> MoveDoneHud
        {
            get
            {
                return this._MoveDoneHud;
            }
            set
            {
                this._MoveDoneHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<CollectingHudCommand> CollectingHud
        {
            get
            {
                return this._CollectingHud;
            }
            set
            {
                this._CollectingHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ShortcircuitHudCommand> ShortcircuitHud
        {
            get
            {
                return this._ShortcircuitHud;
            }
            set
            {
                this._ShortcircuitHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<WinlineHudCommand> WinlineHud
        {
            get
            {
                return this._WinlineHud;
            }
            set
            {
                this._WinlineHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GuiHitCommand> GuiHit
        {
            get
            {
                return this._GuiHit;
            }
            set
            {
                this._GuiHit = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OnTutorialHudCommand> OnTutorialHud
        {
            get
            {
                return this._OnTutorialHud;
            }
            set
            {
                this._OnTutorialHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OnBlockingHudCommand> OnBlockingHud
        {
            get
            {
                return this._OnBlockingHud;
            }
            set
            {
                this._OnBlockingHud = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OnShowOptionsHudCommand> OnShowOptionsHud
        {
            get
            {
                return this._OnShowOptionsHud;
            }
            set
            {
                this._OnShowOptionsHud = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind, then creates the thirteen signals, the three reactive properties and,
        /// last, the state machine, each owned by this view model. Running it again replaces all of
        /// them, so subscriptions to the earlier objects stop receiving values.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.BlockingAlert = new uFrame.MVVM.Signal<BlockingAlertCommand>(this);
            this.GivingUp = new uFrame.MVVM.Signal<GivingUpCommand>(this);
            this.SetupHud = new uFrame.MVVM.Signal<SetupHudCommand>(this);
            this.ResumeHud = new uFrame.MVVM.Signal<ResumeHudCommand>(this);
            this.HideHud = new uFrame.MVVM.Signal<HideHudCommand>(this);
            this.MoveDoneHud = new uFrame.MVVM.Signal<MoveDoneHudCommand>(this);
            this.CollectingHud = new uFrame.MVVM.Signal<CollectingHudCommand>(this);
            this.ShortcircuitHud = new uFrame.MVVM.Signal<ShortcircuitHudCommand>(this);
            this.WinlineHud = new uFrame.MVVM.Signal<WinlineHudCommand>(this);
            this.GuiHit = new uFrame.MVVM.Signal<GuiHitCommand>(this);
            this.OnTutorialHud = new uFrame.MVVM.Signal<OnTutorialHudCommand>(this);
            this.OnBlockingHud = new uFrame.MVVM.Signal<OnBlockingHudCommand>(this);
            this.OnShowOptionsHud = new uFrame.MVVM.Signal<OnShowOptionsHudCommand>(this);
            // The names passed here match the wrapper property names and the Read and Write keys
            // Game, Match, HudMode and HudState. A rename must keep all of them in step, or saved
            // data is looked up under a different key.
            this._GameProperty = new uFrame.MVVM.P<GameViewModel>(this, "Game");
            this._MatchProperty = new uFrame.MVVM.P<MatchViewModel>(this, "Match");
            this._HudModeProperty = new uFrame.MVVM.P<HudModes>(this, "HudMode");
            this._HudStateProperty = new HudStateMachine(this, "HudState");
        }
        
        /// <summary>
        /// Creates a new BlockingAlertCommand for each call, so no instance is reused between
        /// calls.
        /// </summary>
        public virtual void ExecuteBlockingAlert()
        {
            this.BlockingAlert.OnNext(new BlockingAlertCommand());
        }
        
        /// <summary>
        /// The int is stored in the command's Argument before the command is published. For
        /// example, ExecuteGivingUp(3) sends one GivingUpCommand whose Argument is 3. FillCommands
        /// declares this command's parameter type as int to match.
        /// </summary>
        public virtual void ExecuteGivingUp(int argument)
        {
            this.GivingUp.OnNext(new GivingUpCommand() { 
                        Argument = argument});
        }
        
        public virtual void ExecuteSetupHud()
        {
            this.SetupHud.OnNext(new SetupHudCommand());
        }
        
        public virtual void ExecuteResumeHud()
        {
            this.ResumeHud.OnNext(new ResumeHudCommand());
        }
        
        public virtual void ExecuteHideHud()
        {
            this.HideHud.OnNext(new HideHudCommand());
        }
        
        public virtual void ExecuteMoveDoneHud()
        {
            this.MoveDoneHud.OnNext(new MoveDoneHudCommand());
        }
        
        public virtual void ExecuteCollectingHud()
        {
            this.CollectingHud.OnNext(new CollectingHudCommand());
        }
        
        public virtual void ExecuteShortcircuitHud()
        {
            this.ShortcircuitHud.OnNext(new ShortcircuitHudCommand());
        }
        
        public virtual void ExecuteWinlineHud()
        {
            this.WinlineHud.OnNext(new WinlineHudCommand());
        }
        
        /// <summary>
        /// Same pattern with a bool argument. ExecuteGuiHit(true) sends a GuiHitCommand with
        /// Argument true, and FillCommands registers GuiHit with typeof(bool).
        /// </summary>
        public virtual void ExecuteGuiHit(bool argument)
        {
            this.GuiHit.OnNext(new GuiHitCommand() { 
                        Argument = argument});
        }
        
        /// <summary>
        /// A null string is passed into Argument unchanged. No check is made here.
        /// </summary>
        public virtual void ExecuteOnTutorialHud(string argument)
        {
            this.OnTutorialHud.OnNext(new OnTutorialHudCommand() { 
                        Argument = argument});
        }
        
        public virtual void ExecuteOnBlockingHud()
        {
            this.OnBlockingHud.OnNext(new OnBlockingHudCommand());
        }
        
        /// <summary>
        /// The bool is stored in the command's Argument. This and GuiHit are the two bool-typed
        /// commands registered in FillCommands.
        /// </summary>
        public virtual void ExecuteOnShowOptionsHud(bool argument)
        {
            this.OnShowOptionsHud.OnNext(new OnShowOptionsHudCommand() { 
                        Argument = argument});
        }
        
        /// <summary>
        /// Reads in the order Write stores: base members, Game and Match only on deep
        /// serialization, then the HUD state by name and the mode as an int. On a shallow read,
        /// Game and Match keep their current values.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if ((stream.DeepSerialize == true))
            {
                this.Game = stream.DeserializeObject<GameViewModel>("Game");
            }
            if ((stream.DeepSerialize == true))
            {
                this.Match = stream.DeserializeObject<MatchViewModel>("Match");
            }
            // SetState looks the state up from the name string that Write saved from
            // HudState.Name. The state object itself is never serialized.
            this._HudStateProperty.SetState(stream.DeserializeString("HudState"));
            // The stored int is cast straight to HudModes with no range check. If Write stored 2,
            // Read sets the HudModes value whose underlying number is 2, and a number with no
            // matching member still becomes a HudModes value. Renumbering or reordering HudModes
            // members therefore changes what previously saved numbers mean.
            this.HudMode = ((HudModes)(stream.DeserializeInt("HudMode")));
        }
        
        /// <summary>
        /// Writes base members, then Game and Match as nested objects only when DeepSerialize is
        /// true, then the state name and the mode. Each key here must match the one Read uses.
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
            stream.SerializeString("HudState", this.HudState.Name);
            // The enum is written as its underlying int, which is the number the cast in Read
            // turns back into a HudModes value.
            stream.SerializeInt("HudMode", ((int)(this.HudMode)));
        }
        
        /// <summary>
        /// Registers each signal with its name and parameter type, after the base class's entries.
        /// typeof(void) marks the nine commands whose Execute methods take no argument. The int,
        /// bool and string entries must match the Argument types of the four Execute methods that
        /// take one.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("BlockingAlert", this.BlockingAlert) {
                        ParameterType = typeof(void)});
            // The only int-typed command. It matches ExecuteGivingUp(int).
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("GivingUp", this.GivingUp) {
                        ParameterType = typeof(int)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SetupHud", this.SetupHud) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ResumeHud", this.ResumeHud) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HideHud", this.HideHud) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MoveDoneHud", this.MoveDoneHud) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("CollectingHud", this.CollectingHud) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ShortcircuitHud", this.ShortcircuitHud) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("WinlineHud", this.WinlineHud) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("GuiHit", this.GuiHit) {
                        ParameterType = typeof(bool)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OnTutorialHud", this.OnTutorialHud) {
                        ParameterType = typeof(string)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OnBlockingHud", this.OnBlockingHud) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("OnShowOptionsHud", this.OnShowOptionsHud) {
                        ParameterType = typeof(bool)});
        }
        
        /// <summary>
        /// Describes the four observable members. The first flag is true only for Game and Match,
        /// the view-model-typed properties that Read and Write handle only on deep serialization.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GameProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._MatchProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._HudStateProperty, false, false, false, false));
            // Only HudMode sets the third flag. It is also the one enum property here, and the
            // only one serialized as an int.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._HudModeProperty, false, false, true, false));
        }
    }
    
    /// <summary>
    /// Concrete HUD view model. It adds nothing beyond forwarding the aggregator, so its behaviour
    /// is entirely that of HUDViewModelBase.
    /// </summary>
    public class HUDViewModel : HUDViewModelBase
    {
                public HUDViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                        base(aggregator)
                {
        }
    }
}
