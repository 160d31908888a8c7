/*
 * Controller for intro view models, with its dependencies filled by name from the kernel
 * container. Initializing a view model casts it, points its IntroStart and IntroOver commands at
 * the handler methods and adds it to the Intro manager, from which disposal removes it again. Each
 * handler unwraps the command's sender and calls a virtual hook that is empty here, so derived
 * controllers put the behaviour there. CreateIntro makes a view model with a fresh GUID as
 * identifier, while CreateEmpty only constructs one on the controller's event aggregator.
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
    public class IntroControllerBase : uFrame.MVVM.Controller
    {
        
        private IViewModelManager _IntroViewModelManager;
             
        /// <summary>
        /// Filled by the container with the manager registered under the name Intro; the other
        /// injected properties follow the same pattern with their own names.
        /// </summary>
        [Inject("Intro")]
        public IViewModelManager IntroViewModelManager
        {
            get
            {
                return _IntroViewModelManager;
            }
            set
            {
                _IntroViewModelManager = value;
            }
        }
        
        private GameViewModel _Game;
             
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

        /// <summary>
        /// Lazily lists the intro view models the Intro manager holds, read anew on each
        /// enumeration.
        /// </summary>
        public IEnumerable<IntroViewModel> IntroViewModels
        {
            get { return IntroViewModelManager.OfType<IntroViewModel>(); }
        }
        
        public override void Setup()
        {
            base.Setup();
                    
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any view model that is not an
            // IntroViewModel.
            this.InitializeIntro(((IntroViewModel)(viewModel)));
        }
        
        public virtual IntroViewModel CreateIntro()
        {
            // A new GUID per call gives each created view model its own identifier.
            return ((IntroViewModel)(Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new IntroViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeIntro(IntroViewModel viewModel)
        {
            viewModel.IntroStart.Action = this.IntroStartHandler;
            viewModel.IntroOver.Action = this.IntroOverHandler;
            // Registering here is what makes the view model appear in IntroViewModels.
            this.IntroViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal keeps the manager to view models that have not been disposed.
            this.IntroViewModelManager.Remove(viewModel);
        }
        
        public virtual void IntroStart(IntroViewModel viewModel)
        {
                    
        }
        
        public virtual void IntroOver(IntroViewModel viewModel)
        {
                    
        }
        
        public virtual void IntroStartHandler(IntroStartCommand command)
        {
            // The as cast yields null when the sender is not an IntroViewModel, so an override of
            // the hook can be called with null.
            this.IntroStart(command.Sender as IntroViewModel);
        }
        
        public virtual void IntroOverHandler(IntroOverCommand command)
        {
            this.IntroOver(command.Sender as IntroViewModel);
        }
    }
}
