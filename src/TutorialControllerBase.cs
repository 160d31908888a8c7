/*
 * Base controller for tutorial view models, built like the dialog base. Named injection supplies
 * the tutorial view-model manager and the Game, Match, Time and GameCamera view models. Initialize
 * casts the incoming view model and calls InitializeTutorial, which binds the OnTutorial and
 * TutorialDone command actions to handlers and registers the view model with the manager.
 * DisposingViewModel removes it again. Each handler casts the command's Sender to
 * TutorialViewModel and forwards it to an empty virtual method for a subclass to override.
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
    /// This class contains all the base event Handlers for the Tutorial ViewModel.
    /// </summary>
    public class TutorialControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.IViewModelManager _TutorialViewModelManager;
        
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;
        
        
        /// <summary>
        /// The "Tutorial" key selects this controller's manager. Game, Match, Time and GameCamera
        /// resolve the view models registered under their own names.
        /// </summary>
        [uFrame.IOC.Inject("Tutorial")]
        public uFrame.MVVM.IViewModelManager TutorialViewModelManager
        {
            get
            {
                return _TutorialViewModelManager;
            }
            set
            {
                _TutorialViewModelManager = value;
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
        
        public IEnumerable<TutorialViewModel> TutorialViewModels
        {
            get
            {
                // Evaluated lazily on each enumeration, skipping entries that are not
                // TutorialViewModel.
                return TutorialViewModelManager.OfType<TutorialViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so a view model of another type throws InvalidCastException here.
            this.InitializeTutorial(((TutorialViewModel)(viewModel)));
        }
        public virtual TutorialViewModel CreateTutorial()
        {
            // A fresh GUID string per call keeps the identifiers distinct.
            return ((TutorialViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new TutorialViewModel(this.EventAggregator);
        }
        public virtual void InitializeTutorial(TutorialViewModel viewModel)
        {
            // Assignment replaces any earlier Action, so a repeated initialization rebinds both
            // commands rather than adding handlers.
            viewModel.OnTutorial.Action = OnTutorialHandler;
            viewModel.TutorialDone.Action = TutorialDoneHandler;
            this.TutorialViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removes the entry added by InitializeTutorial; overrides must call base to keep the
            // manager in step.
            this.TutorialViewModelManager.Remove(viewModel);
        }
        #region Event Handlers
        public virtual void TutorialDone(TutorialViewModel viewModel)
        {
        }
        
        public virtual void OnTutorialHandler(OnTutorialCommand command)
        {
            // The as cast passes null on when Sender is not a TutorialViewModel. Argument carries
            // the command's string payload unchanged.
            OnTutorial((command.Sender as TutorialViewModel), command.Argument);
        }
        
        public virtual void TutorialDoneHandler(TutorialDoneCommand command)
        {
            TutorialDone((command.Sender as TutorialViewModel));
        }
        
        /// <summary>
        /// Empty by default, like TutorialDone, so a command whose method is not overridden has no
        /// effect.
        /// </summary>
        public virtual void OnTutorial(TutorialViewModel viewModel, string arg)
        {
        }
        #endregion
    }
}
