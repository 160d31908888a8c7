/*
 * Holds the tutorial's reactive state: a TutorialStateMachine, linked Game and Match view models,
 * and two command signals. Bind creates every one of these backing objects, so the accessors,
 * Execute methods, Read and Write all depend on Bind having run first. Read and Write always
 * persist the state by its name, and they persist the linked models only when the stream requests
 * deep serialization. FillCommands and FillProperties add these members to the lists the base
 * class supplies.
 */
namespace BlockingFiveNamespace {
    using System.Collections.Generic;
    using Invert.Data;
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using UnityEngine.Events;
    using UnityEngine.UI;
    
    
    public class TutorialViewModelBase : uFrame.MVVM.ViewModel {
        
        private TutorialStateMachine _TutorialStateProperty;
        
        private uFrame.MVVM.P<GameViewModel> _GameProperty;
        
        private uFrame.MVVM.P<MatchViewModel> _MatchProperty;
        
        private uFrame.MVVM.Signal<OnTutorialCommand> _OnTutorial;
        
        private uFrame.MVVM.Signal<TutorialDoneCommand> _TutorialDone;
        
        public TutorialViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual TutorialStateMachine TutorialStateProperty {
            get {
                return this._TutorialStateProperty;
            }
            set {
                this._TutorialStateProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go straight to the state machine's Value, so either one throws
        /// NullReferenceException before Bind has created the machine.
        /// </summary>
        public virtual Invert.StateMachine.State TutorialState {
            get {
                return this.TutorialStateProperty.Value;
            }
            set {
                this.TutorialStateProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.P<GameViewModel> GameProperty {
            get {
                return this._GameProperty;
            }
            set {
                this._GameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<MatchViewModel> MatchProperty {
            get {
                return this._MatchProperty;
            }
            set {
                this._MatchProperty = value;
            }
        }
        
        /// <summary>
        /// Game and Match forward to their P wrappers and share the same rule: before Bind, the
        /// wrapper is null and any access throws.
        /// </summary>
        public virtual GameViewModel Game {
            get {
                return this.GameProperty.Value;
            }
            set {
                this.GameProperty.Value = value;
            }
        }
        
        public virtual MatchViewModel Match {
            get {
                return this.MatchProperty.Value;
            }
            set {
                this.MatchProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<OnTutorialCommand> OnTutorial {
            get {
                return this._OnTutorial;
            }
            set {
                this._OnTutorial = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<TutorialDoneCommand> TutorialDone {
            get {
                return this._TutorialDone;
            }
            set {
                this._TutorialDone = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first. Each signal, property wrapper and state machine is then created
        /// here. Calling Bind again replaces each one with a fresh instance, so existing
        /// subscribers to the old objects are no longer reached.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.OnTutorial = new uFrame.MVVM.Signal<OnTutorialCommand>(this);
            this.TutorialDone = new uFrame.MVVM.Signal<TutorialDoneCommand>(this);
            this._GameProperty = new uFrame.MVVM.P<GameViewModel>(this, "Game");
            this._MatchProperty = new uFrame.MVVM.P<MatchViewModel>(this, "Match");
            this._TutorialStateProperty = new TutorialStateMachine(this, "TutorialState");
        }
        
        /// <summary>
        /// Unlike the view classes' Execute methods, these leave the command's Sender unset.
        /// </summary>
        public virtual void ExecuteOnTutorial(string argument) {
            this.OnTutorial.OnNext(new OnTutorialCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteTutorialDone() {
            this.TutorialDone.OnNext(new TutorialDoneCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Game and Match are read only for deep serialization. Otherwise they keep whatever
            // values they already held.
            if ((stream.DeepSerialize == true)) {
                this.Game = stream.DeserializeObject<GameViewModel>("Game");
                this.Match = stream.DeserializeObject<MatchViewModel>("Match");
            }
            // The state is restored by name on every read, whatever the depth. This matches Write,
            // which always stores the TutorialState key.
            this._TutorialStateProperty.SetState(stream.DeserializeString("TutorialState"));
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if ((stream.DeepSerialize == true)) {
                stream.SerializeObject("Game", this.Game);
                stream.SerializeObject("Match", this.Match);
            }
            // Only the state's Name is stored; Read turns it back into a state through SetState on
            // the state machine.
            stream.SerializeString("TutorialState", this.TutorialState.Name);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("OnTutorial", OnTutorial) {
                        ParameterType = typeof(string)});
            // typeof(void) records that TutorialDone carries no argument, matching
            // ExecuteTutorialDone. OnTutorial is recorded as taking a string.
            list.Add(new ViewModelCommandInfo("TutorialDone", TutorialDone) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Game and Match pass true as the first flag and the state machine passes false. That
            // is the only difference among the three entries.
            list.Add(new ViewModelPropertyInfo(_GameProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MatchProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TutorialStateProperty, false, false, false, false));
        }
    }
}
