/*
 * Holds a machine's state-machine state, references to a game and a match view model, two Vector3
 * positions and eleven commands, all created in Bind. Commands are raised through the Execute
 * methods, each wrapping a new command object and sending it through its signal; only
 * OnTutorialMachine carries data, a string. Read and Write persist the positions and the current
 * state by name, and persist the game and match references only when the stream is in deep mode.
 * FillCommands and FillProperties report the same members by name, so Bind, the serializer pair
 * and these lists must be kept in step.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;
using uFrame.IOC;
using System.Collections.Generic;
using Invert.StateMachine;


namespace BlockingFiveNamespace
{
    public class MachineViewModelBase : ViewModel
    {
        /// <summary>
        /// Unlike the other backing fields this is a MachineStateMachine rather than a P&lt;T&gt;;
        /// like them it stays null until Bind.
        /// </summary>
        private MachineStateMachine _MachineStateProperty;
        private P<GameViewModel>  _GameProperty;
        private P<MatchViewModel>  _MatchProperty;
        private P<UnityEngine.Vector3>  _MachineTilePosProperty;
        private P<UnityEngine.Vector3>  _MachineTargetPosProperty;
        private Signal<ActivateMachineCommand>  _ActivateMachine;
        private Signal<SetupMachineMoveCommand>  _SetupMachineMove;
        private Signal<MoveMachineCommand>  _MoveMachine;
        private Signal<BlockingMachineCommand>  _BlockingMachine;
        private Signal<MatchIntroMachineCommand>  _MatchIntroMachine;
        private Signal<ShortcircuitMachineCommand>  _ShortcircuitMachine;
        private Signal<WinlineMachineCommand>  _WinlineMachine;
        private Signal<ReviewMachineCommand>  _ReviewMachine;
        private Signal<MatchOverMachineCommand>  _MatchOverMachine;
        private Signal<BackToMenuMachineCommand>  _BackToMenuMachine;
        private Signal<OnTutorialMachineCommand>  _OnTutorialMachine;
        /// <summary>
        /// Initialize the ViewModel
        /// </summary>
        public MachineViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// Returns the state machine itself; MachineState below unwraps it to the current state.
        /// </summary>
        public virtual MachineStateMachine MachineStateProperty
        {
            get
            {
                return _MachineStateProperty;
            }
            set
            {
                _MachineStateProperty = value;
            }
        }
        /// <summary>
        /// Exposes the current state as an Invert.StateMachine.State read from and written to the
        /// state machine's Value; it throws if Bind has not run yet.
        /// </summary>
        public virtual Invert.StateMachine.State MachineState
        {
            get
            {
                return MachineStateProperty.Value;
            }
            set
            {
                MachineStateProperty.Value = value;
            }
        }
        /// <summary>
        /// GameProperty and MatchProperty hold other view models, and only they are serialized as
        /// objects, and only in deep mode.
        /// </summary>
        public virtual P<GameViewModel> GameProperty {
            get {
                return _GameProperty;
            }
            set {
                _GameProperty = value;
            }
        }
        public virtual P<MatchViewModel> MatchProperty {
            get {
                return _MatchProperty;
            }
            set {
                _MatchProperty = value;
            }
        }
        /// <summary>
        /// Both position wrappers are typed to UnityEngine.Vector3, so the struct is copied on
        /// every get of MachineTilePos or MachineTargetPos.
        /// </summary>
        public virtual P<UnityEngine.Vector3> MachineTilePosProperty {
            get {
                return _MachineTilePosProperty;
            }
            set {
                _MachineTilePosProperty = value;
            }
        }
        public virtual P<UnityEngine.Vector3> MachineTargetPosProperty {
            get {
                return _MachineTargetPosProperty;
            }
            set {
                _MachineTargetPosProperty = value;
            }
        }
        
        /// <summary>
        /// Plain accessor over the wrapper's Value; Read also assigns through this setter when
        /// deep-deserializing.
        /// </summary>
        public virtual GameViewModel Game
        {
            get
            {
                return GameProperty.Value;
            }
            set
            {
                GameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Works like Game: a thin pass-through to MatchProperty.Value that throws before Bind.
        /// </summary>
        public virtual MatchViewModel Match
        {
            get
            {
                return MatchProperty.Value;
            }
            set
            {
                MatchProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Vector3 kept inside its wrapper and persisted under the key "MachineTilePos".
        /// </summary>
        public virtual UnityEngine.Vector3 MachineTilePos
        {
            get
            {
                return MachineTilePosProperty.Value;
            }
            set
            {
                MachineTilePosProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Persisted right after MachineTilePos under the key "MachineTargetPos"; Read uses the
        /// same order.
        /// </summary>
        public virtual UnityEngine.Vector3 MachineTargetPos
        {
            get
            {
                return MachineTargetPosProperty.Value;
            }
            set
            {
                MachineTargetPosProperty.Value = value;
            }
        }

        /// <summary>
        /// Each command signal below is a plain get/set pair over its field; replacing one after
        /// binding swaps the instance that the Execute methods and FillCommands use.
        /// </summary>
        public virtual Signal<ActivateMachineCommand> ActivateMachine
        {
            get
            {
                return _ActivateMachine;
            }
            set
            {
                _ActivateMachine = value;
            }
        }
        
        public virtual Signal<SetupMachineMoveCommand> SetupMachineMove
        {
            get
            {
                return _SetupMachineMove;
            }
            set
            {
                _SetupMachineMove = value;
            }
        }
        
        public virtual Signal<MoveMachineCommand> MoveMachine
        {
            get
            {
                return _MoveMachine;
            }
            set
            {
                _MoveMachine = value;
            }
        }
        
        public virtual Signal<BlockingMachineCommand> BlockingMachine
        {
            get
            {
                return _BlockingMachine;
            }
            set
            {
                _BlockingMachine = value;
            }
        }
        
        public virtual Signal<MatchIntroMachineCommand> MatchIntroMachine
        {
            get
            {
                return _MatchIntroMachine;
            }
            set
            {
                _MatchIntroMachine = value;
            }
        }
        
        public virtual Signal<ShortcircuitMachineCommand> ShortcircuitMachine
        {
            get
            {
                return _ShortcircuitMachine;
            }
            set
            {
                _ShortcircuitMachine = value;
            }
        }
        
        public virtual Signal<WinlineMachineCommand> WinlineMachine
        {
            get
            {
                return _WinlineMachine;
            }
            set
            {
                _WinlineMachine = value;
            }                                        
        }
        
        public virtual Signal<ReviewMachineCommand> ReviewMachine
        {
            get
            {
                return _ReviewMachine;
            }
            set
            {
                _ReviewMachine = value;
            }
        }
        
        public virtual Signal<MatchOverMachineCommand> MatchOverMachine
        {
            get
            {
                return _MatchOverMachine;
            }
            set
            {
                _MatchOverMachine = value;
            }
        }
        
        public virtual Signal<BackToMenuMachineCommand> BackToMenuMachine
        {
            get
            {
                return _BackToMenuMachine;
            }
            set
            {
                _BackToMenuMachine = value;
            }
        }
        
        /// <summary>
        /// The only signal whose command carries data; see ExecuteOnTutorialMachine.
        /// </summary>
        public virtual Signal<OnTutorialMachineCommand> OnTutorialMachine
        {
            get
            {
                return _OnTutorialMachine;
            }
            set
            {
                _OnTutorialMachine = value;
            }
        }

        /// <summary>
        /// Used internally to configure the view model during the bind operation
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Signals go through the virtual setters, so overrides see them, while the wrappers
            // below are written straight to their fields and bypass any overridden property
            // setter.
            ActivateMachine = new Signal<ActivateMachineCommand>(this);
            SetupMachineMove = new Signal<SetupMachineMoveCommand>(this);
            MoveMachine = new Signal<MoveMachineCommand>(this);
            BlockingMachine = new Signal<BlockingMachineCommand>(this);
            MatchIntroMachine = new Signal<MatchIntroMachineCommand>(this);
            ShortcircuitMachine = new Signal<ShortcircuitMachineCommand>(this);
            WinlineMachine = new Signal<WinlineMachineCommand>(this);
            ReviewMachine = new Signal<ReviewMachineCommand>(this);
            MatchOverMachine = new Signal<MatchOverMachineCommand>(this);
            BackToMenuMachine = new Signal<BackToMenuMachineCommand>(this);
            OnTutorialMachine = new Signal<OnTutorialMachineCommand>(this);
            // The string passed to each wrapper matches its property name and the key used for it
            // in Read and Write; keep them aligned when renaming.
            _GameProperty = new P<GameViewModel>(this, @"Game");
            _MatchProperty = new P<MatchViewModel>(this, @"Match");
            _MachineTilePosProperty = new P<UnityEngine.Vector3>(this, @"MachineTilePos");
            _MachineTargetPosProperty = new P<UnityEngine.Vector3>(this, @"MachineTargetPos");
            // The state machine is created last and named "MachineState", the same key Read and
            // Write use for the state name.
            _MachineStateProperty = new MachineStateMachine(this, "MachineState");
        }

        /// <summary>
        /// Used to Execute all binded event handlers for the ActivateMachine Command
        /// </summary>
        public virtual void ExecuteActivateMachine()
        {
            // Every Execute method builds a new command instance per call, so each call gets its
            // own command object.
            ActivateMachine.OnNext(new ActivateMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the SetupMachineMove Command
        /// </summary>
        public virtual void ExecuteSetupMachineMove()
        {
            SetupMachineMove.OnNext(new SetupMachineMoveCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the MoveMachine Command
        /// </summary>
        public virtual void ExecuteMoveMachine()
        {
            MoveMachine.OnNext(new MoveMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the BlockingMachine Command
        /// </summary>
        public virtual void ExecuteBlockingMachine()
        {
            BlockingMachine.OnNext(new BlockingMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the MatchIntroMachine Command
        /// </summary>
        public virtual void ExecuteMatchIntroMachine()
        {
            MatchIntroMachine.OnNext(new MatchIntroMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the ShortcircuitMachine Command
        /// </summary>
        public virtual void ExecuteShortcircuitMachine()
        {
            ShortcircuitMachine.OnNext(new ShortcircuitMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the WinlineMachine Command
        /// </summary>
        public virtual void ExecuteWinlineMachine()
        {
            WinlineMachine.OnNext(new WinlineMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the ReviewMachine Command
        /// </summary>
        public virtual void ExecuteReviewMachine()
        {
            ReviewMachine.OnNext(new ReviewMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the MatchOverMachine Command
        /// </summary>
        public virtual void ExecuteMatchOverMachine()
        {
            MatchOverMachine.OnNext(new MatchOverMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the BackToMenuMachine Command
        /// </summary>
        public virtual void ExecuteBackToMenuMachine()
        {
            BackToMenuMachine.OnNext(new BackToMenuMachineCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the OnTutorialMachine Command
        /// </summary>
        public virtual void ExecuteOnTutorialMachine(System.String argument)
        {
            // The string is copied into the command's Argument as given; nothing here checks it
            // for null or empty.
            OnTutorialMachine.OnNext(new OnTutorialMachineCommand(){ Argument = argument});
        }
        
        /// <summary>
        /// Base state is read first, then this class's fields, mirroring Write so the base and
        /// derived sections keep one order.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Game is only read in deep mode; otherwise the current Game value is left as it was,
            // not cleared.
            if (stream.DeepSerialize)
            {
            
            	this.Game = stream.DeserializeObject<GameViewModel>("Game");
            
            }
            // Same rule for Match: a shallow stream leaves the existing reference in place.
            if (stream.DeepSerialize)
            {
            
            	this.Match = stream.DeserializeObject<MatchViewModel>("Match");
            
            }
            // The state is restored from its saved name through SetState, pairing with Write
            // storing MachineState.Name; the state machine field itself is not reassigned.
            this._MachineStateProperty.SetState(stream.DeserializeString("MachineState"));
            // Positions are read after the state, in the same order and with the same keys that
            // Write uses.
            this.MachineTilePos = stream.DeserializeVector3("MachineTilePos");
            this.MachineTargetPos = stream.DeserializeVector3("MachineTargetPos");
        }
        
        /// <summary>
        /// Base fields are written before this class's, matching the sequence Read expects.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // In deep mode the referenced view models are serialized as objects; a shallow write
            // omits them, so a later shallow Read keeps whatever references the target already
            // had.
            if (stream.DeepSerialize)
            {
            
            	stream.SerializeObject("Game", this.Game);
            
            }
            if (stream.DeepSerialize)
            {
            
            	stream.SerializeObject("Match", this.Match);
            
            }
            
            // Only the state's Name string is stored; Read turns it back into a state with
            // SetState.
            stream.SerializeString("MachineState", this.MachineState.Name);
            
            
            // Vector3 values go through the stream's dedicated Vector3 methods rather than
            // SerializeObject.
            stream.SerializeVector3("MachineTilePos", this.MachineTilePos);
            
            
            stream.SerializeVector3("MachineTargetPos", this.MachineTargetPos);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // Base entries come first, so this class's commands follow whatever the base lists.
            base.FillCommands(list);
            // Each entry pairs a command name with its current signal; typeof(void) marks the ten
            // commands without an argument.
            list.Add(new ViewModelCommandInfo("ActivateMachine", ActivateMachine){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("SetupMachineMove", SetupMachineMove){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("MoveMachine", MoveMachine){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("BlockingMachine", BlockingMachine){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("MatchIntroMachine", MatchIntroMachine){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("ShortcircuitMachine", ShortcircuitMachine){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("WinlineMachine", WinlineMachine){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewMachine", ReviewMachine){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("MatchOverMachine", MatchOverMachine){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("BackToMenuMachine", BackToMenuMachine){ ParameterType=typeof(void)});
            // OnTutorialMachine declares System.String as its parameter type, matching the
            // Argument set in ExecuteOnTutorialMachine.
            list.Add(new ViewModelCommandInfo("OnTutorialMachine", OnTutorialMachine){ ParameterType=typeof(System.String)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The first flag is true only for the two view-model references, Game and Match; the
            // state and both positions pass all four flags false.
            list.Add(new ViewModelPropertyInfo(_GameProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MatchProperty, true, false, false, false));
            // The state machine is listed like an ordinary property, passed as its
            // MachineStateMachine field.
            list.Add(new ViewModelPropertyInfo(_MachineStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MachineTilePosProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MachineTargetPosProperty, false, false, false, false));
        }
    }
}
