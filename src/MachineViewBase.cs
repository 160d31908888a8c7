/*
 * Serves as the uFrame view base for a MachineViewModel. On initialization it fills the model's
 * Game and Match from the view models of other scene views, and its two positions from the
 * inspector. Bind subscribes MachineStateChanged to the model's state property. That handler tests
 * the new state against each state type and calls the matching OnMac hook, which subclasses
 * override. The Execute methods push new or caller-supplied commands onto the model's command
 * signals, always stamping the model as Sender.
 */
using BlockingFiveNamespace;
using System;
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;

namespace BlockingFiveNamespace {
    public class MachineViewBase : ViewBase {
        
        /// <summary>
        /// The backing field for the view model game property
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public ViewBase _Game;
        
        /// <summary>
        /// The backing field for the view model match property
        /// </summary>
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public ViewBase _Match;
        
        /// <summary>
        /// The backing field for the view model machineTilePos property
        /// </summary>
        [HideInInspector()]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public Vector3 _MachineTilePos;
        
        /// <summary>
        /// The backing field for the view model machineTargetPos property
        /// </summary>
        [HideInInspector()]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public Vector3 _MachineTargetPos;
        
        /// <summary>
        /// Passed as the last argument of BindStateProperty. FormerlySerializedAs keeps values
        /// saved under the older field name.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("_MachineStateonlyWhenChanged")]
        [HideInInspector()]
        [SerializeField]
        [UFGroup("MachineState")]
        protected bool _MachineStateOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips the state subscription, so no OnMac hook is called by the
        /// binding.
        /// </summary>
        [UFToggleGroup("MachineState")]
        [HideInInspector()]
        public bool _BindMachineState = true;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType {
            get {
                return typeof(MachineViewModel);
            }
        }

        /// <summary>
        /// A direct cast of ViewModelObject: null stays null, while a model of an unrelated type
        /// throws InvalidCastException.
        /// </summary>
        public MachineViewModel Machine {
            get {
                return (MachineViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var viewModelTyped = (MachineViewModel)model;
            // An unset view field gives null without a lookup. Because of "as", a view whose model
            // is not a GameViewModel also gives null rather than throwing. The next line follows
            // the same rule for MatchViewModel.
            viewModelTyped.Game = (_Game == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_Game) as GameViewModel);
            viewModelTyped.Match = (_Match == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_Match) as MatchViewModel);
            // The positions are plain copies of the inspector values taken at initialization.
            // Later edits to the fields do not reach the model.
            viewModelTyped.MachineTilePos = this._MachineTilePos;
            viewModelTyped.MachineTargetPos = this._MachineTargetPos;
        }

        public override void Bind() {
            base.Bind();
            // Uses BindStateProperty rather than BindProperty because this property carries State
            // objects, which MachineStateChanged dispatches on.
            if (_BindMachineState) {
                this.BindStateProperty(this.Machine.MachineStateProperty, MachineStateChanged, _MachineStateOnlyWhenChanged);
            }
        }

        /// <summary>
        /// The checks are separate ifs, not else-ifs, so a state object that is an instance of more
        /// than one listed type runs every matching hook, in this order. A null state, or one of
        /// none of these types, runs no hook.
        /// </summary>
        public virtual void MachineStateChanged(State state) {
            if ((state is MacIdle)) {
                this.OnMacIdle();
            }
            if ((state is MacSeek)) {
                this.OnMacSeek();
            }
            if ((state is MacMove)) {
                this.OnMacMove();
            }
            if ((state is MacWait)) {
                this.OnMacWait();
            }
            if ((state is MacBlock)) {
                this.OnMacBlock();
            }
            if ((state is MacThink)) {
                this.OnMacThink();
            }
            if ((state is MacPanic)) {
                this.OnMacPanic();
            }
            if ((state is MacHide)) {
                this.OnMacHide();
            }
            if ((state is MacReview)) {
                this.OnMacReview();
            }
            if ((state is MacWinline)) {
                this.OnMacWinline();
            }
            if ((state is MacSetup)) {
                this.OnMacSetup();
            }
        }

        /// <summary>
        /// Each OnMac hook is empty here, so a state change does nothing visible until a subclass
        /// overrides the hook for that state.
        /// </summary>
        public virtual void OnMacIdle() {
        }

        public virtual void OnMacSeek() {
        }

        public virtual void OnMacMove() {
        }

        public virtual void OnMacWait() {
        }

        public virtual void OnMacBlock() {
        }

        public virtual void OnMacThink() {
        }

        public virtual void OnMacPanic() {
        }

        public virtual void OnMacHide() {
        }

        public virtual void OnMacReview() {
        }

        public virtual void OnMacWinline() {
        }

        public virtual void OnMacSetup() {
        }

        /// <summary>
        /// Each parameterless Execute method builds a fresh command whose only set field is Sender
        /// and publishes it on the signal of the same name.
        /// </summary>
        public virtual void ExecuteActivateMachine() {
            this.Machine.ActivateMachine.OnNext(new ActivateMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteSetupMachineMove() {
            this.Machine.SetupMachineMove.OnNext(new SetupMachineMoveCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteMoveMachine() {
            this.Machine.MoveMachine.OnNext(new MoveMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteBlockingMachine() {
            this.Machine.BlockingMachine.OnNext(new BlockingMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteMatchIntroMachine() {
            this.Machine.MatchIntroMachine.OnNext(new MatchIntroMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteShortcircuitMachine() {
            this.Machine.ShortcircuitMachine.OnNext(new ShortcircuitMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteWinlineMachine() {
            this.Machine.WinlineMachine.OnNext(new WinlineMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteReviewMachine() {
            this.Machine.ReviewMachine.OnNext(new ReviewMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteMatchOverMachine() {
            this.Machine.MatchOverMachine.OnNext(new MatchOverMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        public virtual void ExecuteBackToMenuMachine() {
            this.Machine.BackToMenuMachine.OnNext(new BackToMenuMachineCommand() {
                        Sender = this.Machine,
                    });
        }

        /// <summary>
        /// Each overload taking a command overwrites any Sender the caller set before publishing.
        /// The command's other fields pass through unchanged.
        /// </summary>
        public virtual void ExecuteActivateMachine(ActivateMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.ActivateMachine.OnNext(command);
        }

        public virtual void ExecuteSetupMachineMove(SetupMachineMoveCommand command) {
            command.Sender = this.Machine;
            this.Machine.SetupMachineMove.OnNext(command);
        }

        public virtual void ExecuteMoveMachine(MoveMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.MoveMachine.OnNext(command);
        }

        public virtual void ExecuteBlockingMachine(BlockingMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.BlockingMachine.OnNext(command);
        }

        public virtual void ExecuteMatchIntroMachine(MatchIntroMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.MatchIntroMachine.OnNext(command);
        }

        public virtual void ExecuteShortcircuitMachine(ShortcircuitMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.ShortcircuitMachine.OnNext(command);
        }

        public virtual void ExecuteWinlineMachine(WinlineMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.WinlineMachine.OnNext(command);
        }

        public virtual void ExecuteReviewMachine(ReviewMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.ReviewMachine.OnNext(command);
        }

        public virtual void ExecuteMatchOverMachine(MatchOverMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.MatchOverMachine.OnNext(command);
        }

        public virtual void ExecuteBackToMenuMachine(BackToMenuMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.BackToMenuMachine.OnNext(command);
        }

        /// <summary>
        /// OnTutorialMachine has no parameterless overload: it is sent either as a ready command or
        /// through the string overload below.
        /// </summary>
        public virtual void ExecuteOnTutorialMachine(OnTutorialMachineCommand command) {
            command.Sender = this.Machine;
            this.Machine.OnTutorialMachine.OnNext(command);
        }

        /// <summary>
        /// The string becomes the command's Argument. Sender is set to the model, as in the other
        /// builders.
        /// </summary>
        public virtual void ExecuteOnTutorialMachine(string arg) {
            this.Machine.OnTutorialMachine.OnNext(new OnTutorialMachineCommand() {
                        Sender = this.Machine,
                        Argument = arg,
                    });
        }
    }
}
