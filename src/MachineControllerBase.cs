/*
 * Handles machine view models: it receives a view model manager and the shared Game, Match, Time
 * and GameCamera view models by named injection, creates machine view models, and routes their
 * commands to overridable methods. Initialising a view model binds each command's Action to a
 * handler and then registers the view model with the manager; disposal unregisters it. Each
 * handler takes the command's sender as a MachineViewModel and passes it to a matching virtual
 * method. Those methods do nothing here, so any behaviour comes only from overrides.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using UniRx;
using System;

namespace BlockingFiveNamespace
{
    public class MachineControllerBase : uFrame.MVVM.Controller
    {
        
        private IViewModelManager _MachineViewModelManager;
             
        /// <summary>
        /// Filled by the container under the "Machine" key; it holds every machine view model
        /// initialised by this controller until disposal.
        /// </summary>
        [Inject("Machine")]
        public IViewModelManager MachineViewModelManager
        {
            get
            {
                return _MachineViewModelManager;
            }
            set
            {
                _MachineViewModelManager = value;
            }
        }
        
        private GameViewModel _Game;
             
        /// <summary>
        /// This and the shared view models below are injected under their own names and only stored
        /// here; nothing in this class reads them.
        /// </summary>
        [Inject("Game")]
        public GameViewModel Game
        {
            get
            {
                return _Game;
            }
            set
            {
                _Game = value;
            }
        }
        
        private MatchViewModel _Match;
             
        [Inject("Match")]
        public MatchViewModel Match
        {
            get
            {
                return _Match;
            }
            set
            {
                _Match = value;
            }
        }
        
        private TimeViewModel _Time;
             
        [Inject("Time")]
        public TimeViewModel Time
        {
            get
            {
                return _Time;
            }
            set
            {
                _Time = value;
            }
        }
        
        private GameCameraViewModel _GameCamera;
             
        [Inject("GameCamera")]
        public GameCameraViewModel GameCamera
        {
            get
            {
                return _GameCamera;
            }
            set
            {
                _GameCamera = value;
            }
        }

        public IEnumerable<MachineViewModel> MachineViewModels
        {
            // OfType skips any entry that is not a MachineViewModel, and the sequence is evaluated
            // afresh each time it is enumerated.
            get { return MachineViewModelManager.OfType<MachineViewModel>(); }
        }
        
        public override void Setup()
        {
            base.Setup();
                    
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type reaches this
            // controller.
            this.InitializeMachine(((MachineViewModel)(viewModel)));
        }
        
        public virtual MachineViewModel CreateMachine()
        {
            // A new GUID string is passed as the identifier, giving each created machine a
            // different one.
            return ((MachineViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // The new view model gets the controller's event aggregator.
            return new MachineViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMachine(MachineViewModel viewModel)
        {
            // These eleven bindings, one per command, make commands executed on the view model
            // reach this controller's handlers.
            viewModel.ActivateMachine.Action = this.ActivateMachineHandler;
            viewModel.SetupMachineMove.Action = this.SetupMachineMoveHandler;
            viewModel.MoveMachine.Action = this.MoveMachineHandler;
            viewModel.BlockingMachine.Action = this.BlockingMachineHandler;
            viewModel.MatchIntroMachine.Action = this.MatchIntroMachineHandler;
            viewModel.ShortcircuitMachine.Action = this.ShortcircuitMachineHandler;
            viewModel.WinlineMachine.Action = this.WinlineMachineHandler;
            viewModel.ReviewMachine.Action = this.ReviewMachineHandler;
            viewModel.MatchOverMachine.Action = this.MatchOverMachineHandler;
            viewModel.BackToMenuMachine.Action = this.BackToMenuMachineHandler;
            viewModel.OnTutorialMachine.Action = this.OnTutorialMachineHandler;
            // Registered only after its commands are bound, so a view model in MachineViewModels
            // already has them wired.
            this.MachineViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing the view model from the manager takes it out of MachineViewModels after the
            // base disposal has run.
            this.MachineViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook: executing ActivateMachine on a view model has no effect unless a derived
        /// controller overrides this, and the same holds for each empty method up to
        /// BackToMenuMachine.
        /// </summary>
        public virtual void ActivateMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void SetupMachineMove(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void MoveMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void BlockingMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void MatchIntroMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void ShortcircuitMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void WinlineMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void ReviewMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void MatchOverMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void BackToMenuMachine(MachineViewModel viewModel)
        {
                    
        }
        
        public virtual void ActivateMachineHandler(ActivateMachineCommand command)
        {
            // The as-cast gives null when the sender is not a MachineViewModel, and that null is
            // passed on rather than rejected; every handler below does the same.
            this.ActivateMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void SetupMachineMoveHandler(SetupMachineMoveCommand command)
        {
            this.SetupMachineMove(command.Sender as MachineViewModel);
        }
        
        public virtual void MoveMachineHandler(MoveMachineCommand command)
        {
            this.MoveMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void BlockingMachineHandler(BlockingMachineCommand command)
        {
            this.BlockingMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void MatchIntroMachineHandler(MatchIntroMachineCommand command)
        {
            this.MatchIntroMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void ShortcircuitMachineHandler(ShortcircuitMachineCommand command)
        {
            this.ShortcircuitMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void WinlineMachineHandler(WinlineMachineCommand command)
        {
            this.WinlineMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void ReviewMachineHandler(ReviewMachineCommand command)
        {
            this.ReviewMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void MatchOverMachineHandler(MatchOverMachineCommand command)
        {
            this.MatchOverMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void BackToMenuMachineHandler(BackToMenuMachineCommand command)
        {
            this.BackToMenuMachine(command.Sender as MachineViewModel);
        }
        
        public virtual void OnTutorialMachineHandler(OnTutorialMachineCommand command)
        {
            // This is the only command with a payload, and its string Argument is passed along
            // with the sender.
            this.OnTutorialMachine(command.Sender as MachineViewModel, command.Argument);
        }
        
        /// <summary>
        /// Empty like the other hooks, but it also receives the tutorial command's string argument.
        /// </summary>
        public virtual void OnTutorialMachine(MachineViewModel viewModel, string arg)
        {
                    
        }
    }
}
