/*
 * Base controller for dialog view models. Named injection supplies the dialog view-model manager
 * and the Game, Match, Time and GameCamera view models. It creates dialog view models and routes
 * their commands. During initialization each command's Action is pointed at a handler that casts
 * the command's Sender to DialogViewModel and forwards it to an empty virtual method, so a
 * subclass only overrides those methods. Initialize feeds InitializeDialog, which registers the
 * view model with the manager, and DisposingViewModel unregisters it. OnMatchoverDia and
 * OnTutorialDia also pass their string Argument through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Commands;
using uFrame.MVVM.Events;
using uFrame.MVVM.Services;

namespace BlockingFiveNamespace
{
    /// <summary>
    /// This class contains all the base event Handlers for the Dialog ViewModel.
    /// </summary>
    public class DialogControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.IViewModelManager _DialogViewModelManager;
        
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;
        
        
        /// <summary>
        /// The "Dialog" key selects which manager the container injects. The other properties
        /// resolve the view models registered under their own names.
        /// </summary>
        [uFrame.IOC.Inject("Dialog")]
        public uFrame.MVVM.IViewModelManager DialogViewModelManager
        {
            get
            {
                return _DialogViewModelManager;
            }
            set
            {
                _DialogViewModelManager = value;
            }
        }
        
        [uFrame.IOC.Inject("Game")]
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
        
        [uFrame.IOC.Inject("Match")]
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
        
        [uFrame.IOC.Inject("Time")]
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
        
        [uFrame.IOC.Inject("GameCamera")]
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
        
        public IEnumerable<DialogViewModel> DialogViewModels
        {
            get
            {
                // Filters lazily on each enumeration, so it reflects the manager's current
                // contents and skips any entry that is not a DialogViewModel.
                return DialogViewModelManager.OfType<DialogViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The direct cast throws InvalidCastException if a view model of another type reaches
            // this controller.
            this.InitializeDialog(((DialogViewModel)(viewModel)));
        }
        public virtual DialogViewModel CreateDialog()
        {
            // Each call uses a new GUID string as the identifier, so two dialogs created here
            // never share one.
            return ((DialogViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The new view model is given this controller's EventAggregator instance.
            return new DialogViewModel(this.EventAggregator);
        }
        public virtual void InitializeDialog(DialogViewModel viewModel)
        {
            // Binding by assignment replaces any earlier Action on each command, so initializing a
            // view model again rebinds its commands rather than stacking handlers.
            viewModel.CloseDia.Action = CloseDiaHandler;
            viewModel.GivingupDia.Action = GivingupDiaHandler;
            viewModel.ConfirmGiveupDia.Action = ConfirmGiveupDiaHandler;
            viewModel.WalkoverDia.Action = WalkoverDiaHandler;
            viewModel.WinnerDia.Action = WinnerDiaHandler;
            viewModel.RefreshDia.Action = RefreshDiaHandler;
            viewModel.ErrorDia.Action = ErrorDiaHandler;
            viewModel.ExitDia.Action = ExitDiaHandler;
            viewModel.DiaConfirmsExit.Action = DiaConfirmsExitHandler;
            viewModel.OnMatchoverDia.Action = OnMatchoverDiaHandler;
            viewModel.OnTutorialDia.Action = OnTutorialDiaHandler;
            // Registration comes after all actions are bound. DialogViewModels and
            // DisposingViewModel both depend on this entry.
            this.DialogViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Undoes the Add in InitializeDialog; a subclass that overrides this method must call
            // base to keep the manager in step.
            this.DialogViewModelManager.Remove(viewModel);
        }
        #region Event Handlers
        /// <summary>
        /// The empty virtual methods below are the override points. Because the base does nothing,
        /// a command whose method is not overridden has no effect.
        /// </summary>
        public virtual void CloseDia(DialogViewModel viewModel)
        {
        }
        
        public virtual void GivingupDia(DialogViewModel viewModel)
        {
        }
        
        public virtual void ConfirmGiveupDia(DialogViewModel viewModel)
        {
        }
        
        public virtual void WalkoverDia(DialogViewModel viewModel)
        {
        }
        
        public virtual void WinnerDia(DialogViewModel viewModel)
        {
        }
        
        public virtual void RefreshDia(DialogViewModel viewModel)
        {
        }
        
        public virtual void ErrorDia(DialogViewModel viewModel)
        {
        }
        
        public virtual void ExitDia(DialogViewModel viewModel)
        {
        }
        
        public virtual void DiaConfirmsExit(DialogViewModel viewModel)
        {
        }
        
        public virtual void CloseDiaHandler(CloseDiaCommand command)
        {
            // The as cast yields null instead of throwing when Sender is not a DialogViewModel, so
            // overrides receive null in that case; every handler below follows the same pattern.
            CloseDia((command.Sender as DialogViewModel));
        }
        
        public virtual void GivingupDiaHandler(GivingupDiaCommand command)
        {
            GivingupDia((command.Sender as DialogViewModel));
        }
        
        public virtual void ConfirmGiveupDiaHandler(ConfirmGiveupDiaCommand command)
        {
            ConfirmGiveupDia((command.Sender as DialogViewModel));
        }
        
        public virtual void WalkoverDiaHandler(WalkoverDiaCommand command)
        {
            WalkoverDia((command.Sender as DialogViewModel));
        }
        
        public virtual void WinnerDiaHandler(WinnerDiaCommand command)
        {
            WinnerDia((command.Sender as DialogViewModel));
        }
        
        public virtual void RefreshDiaHandler(RefreshDiaCommand command)
        {
            RefreshDia((command.Sender as DialogViewModel));
        }
        
        public virtual void ErrorDiaHandler(ErrorDiaCommand command)
        {
            ErrorDia((command.Sender as DialogViewModel));
        }
        
        public virtual void ExitDiaHandler(ExitDiaCommand command)
        {
            ExitDia((command.Sender as DialogViewModel));
        }
        
        public virtual void DiaConfirmsExitHandler(DiaConfirmsExitCommand command)
        {
            DiaConfirmsExit((command.Sender as DialogViewModel));
        }
        
        public virtual void OnMatchoverDiaHandler(OnMatchoverDiaCommand command)
        {
            // Argument carries the command's string payload, which DialogController reads as a win
            // type such as "WinlinesP1".
            OnMatchoverDia((command.Sender as DialogViewModel), command.Argument);
        }
        
        public virtual void OnTutorialDiaHandler(OnTutorialDiaCommand command)
        {
            // Uses the same routing for the tutorial command, whose Argument arrives as the
            // tutorial state string.
            OnTutorialDia((command.Sender as DialogViewModel), command.Argument);
        }
        
        public virtual void OnMatchoverDia(DialogViewModel viewModel, string arg)
        {
        }
        
        public virtual void OnTutorialDia(DialogViewModel viewModel, string arg)
        {
        }
        #endregion
    }
}
