/*
 * Wires the game's controllers and view models into the uFrame dependency container when the
 * system loads. NoesisSystemLoaderBase keeps one cached instance per controller and per named view
 * model, and each is created the first time its property is read. Its Load registers a view model
 * manager and a controller for each of seven view model types, then registers four view models
 * under string keys. Because Load reads the properties, it creates every controller the container
 * has not already supplied. NoesisSystemLoader runs that base registration first and only then
 * asks the dialog and tutorial controllers to build their screens.
 */
namespace BlockingFiveNamespace
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using UnityEngine;
    
    
    public class NoesisSystemLoaderBase : SystemLoader
    {

        /// <summary>
        /// Caches for the four named view models; each stays null until its property is first read
        /// and then holds the instance returned from then on.
        /// </summary>
        GameViewModel _Game;

        MatchViewModel _Match;

        TimeViewModel _Time;

        GameCameraViewModel _GameCamera;
        /// <summary>
        /// Controller caches; unlike the view model caches these can also be filled from outside
        /// through the property setters.
        /// </summary>
        GameController _GameController;

        GameCameraController _GameCameraController;

        MatchController _MatchController;

        MenuController _MenuController;

        HUDController _HUDController;

        DialogController _DialogController;

        TutorialController _TutorialController;
        
        
        /// <summary>
        /// The "Game" key is the same one Load passes to RegisterViewModel, so the injected name
        /// and the registered name agree.
        /// </summary>
        [Inject("Game")]
        public virtual GameViewModel Game {
            get
            {
                if (_Game == null)
                {
                    // Created once through the loader's CreateViewModel with the same key; every
                    // later read returns this cached object.
                    _Game = this.CreateViewModel<GameViewModel>("Game");
                }
                return _Game;
            }
            // The setter stores nothing, so any value assigned here is dropped and the getter
            // keeps returning the cached or newly created instance.
            set
            {
            }
        }
        
        /// <summary>
        /// Same lazy pattern as Game, keyed "Match"; its empty setter likewise keeps the first
        /// instance.
        /// </summary>
        [Inject("Match")]
        public virtual MatchViewModel Match {
            get
            {
                if (_Match == null)
                {
                    _Match = this.CreateViewModel<MatchViewModel>("Match");
                }
                return _Match;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// TimeViewModel is registered by name in Load but, unlike Game, Match and GameCamera, gets
        /// no view model manager or controller there.
        /// </summary>
        [Inject("Time")]
        public virtual TimeViewModel Time {
            get
            {
                if (_Time == null)
                {
                    _Time = this.CreateViewModel<TimeViewModel>("Time");
                }
                return _Time;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Same lazy pattern, keyed "GameCamera", matching the key used in Load.
        /// </summary>
        [Inject("GameCamera")]
        public virtual GameCameraViewModel GameCamera {
            get
            {
                if (_GameCamera == null)
                {
                    _GameCamera = this.CreateViewModel<GameCameraViewModel>("GameCamera");
                }
                return _GameCamera;
            }
            set
            {
            }
        }

        /// <summary>
        /// Injected with no key, so it is matched by type alone; when nothing was assigned, the
        /// getter builds one through the container.
        /// </summary>
        [Inject()]
        public virtual GameController GameController
        {
            get
            {
                if (_GameController == null)
                {
                    // The `as` cast yields null instead of throwing if the created object is not a
                    // GameController; the field then stays null and the next read tries again.
                    _GameController = Container.CreateInstance(typeof(GameController)) as GameController;
                }
                return _GameController;
            }
            set
            {
                // Unlike the view model setters, this one keeps the value, so an assigned
                // controller replaces the lazily built one.
                _GameController = value;
            }
        }

        [Inject()]
        public virtual GameCameraController GameCameraController
        {
            get
            {
                if (_GameCameraController == null)
                {
                    _GameCameraController = Container.CreateInstance(typeof(GameCameraController)) as GameCameraController;
                }
                return _GameCameraController;
            }
            set
            {
                _GameCameraController = value;
            }
        }

        [Inject()]
        public virtual MatchController MatchController
        {
            get
            {
                if (_MatchController == null)
                {
                    _MatchController = Container.CreateInstance(typeof(MatchController)) as MatchController;
                }
                return _MatchController;
            }
            set
            {
                _MatchController = value;
            }
        }

        [Inject()]
        public virtual MenuController MenuController
        {
            get
            {
                if (_MenuController == null)
                {
                    _MenuController = Container.CreateInstance(typeof(MenuController)) as MenuController;
                }
                return _MenuController;
            }
            set
            {
                _MenuController = value;
            }
        }

        [Inject()]
        public virtual HUDController HUDController
        {
            get
            {
                if (_HUDController == null)
                {
                    _HUDController = Container.CreateInstance(typeof(HUDController)) as HUDController;
                }
                return _HUDController;
            }
            set
            {
                _HUDController = value;
            }
        }

        [Inject()]
        public virtual DialogController DialogController
        {
            get
            {
                if (_DialogController == null)
                {
                    _DialogController = Container.CreateInstance(typeof(DialogController)) as DialogController;
                }
                return _DialogController;
            }
            set
            {
                _DialogController = value;
            }
        }

        [Inject()]
        public virtual TutorialController TutorialController
        {
            get
            {
                if (_TutorialController == null)
                {
                    _TutorialController = Container.CreateInstance(typeof(TutorialController)) as TutorialController;
                }
                return _TutorialController;
            }
            set
            {
                _TutorialController = value;
            }
        }

        /// <summary>
        /// Each screen is handled as a pair: its view model manager first, then its controller.
        /// Reading this.GameController and the other controller properties here is what creates any
        /// controller that was not already assigned.
        /// </summary>
        public override void Load()
        {
            this.RegisterViewModelManager<GameViewModel>(Container, new ViewModelManager<GameViewModel>());
            this.RegisterController<BlockingFiveNamespace.GameController>(Container, this.GameController);
            this.RegisterViewModelManager<GameCameraViewModel>(Container, new ViewModelManager<GameCameraViewModel>());
            this.RegisterController<BlockingFiveNamespace.GameCameraController>(Container, this.GameCameraController);
            this.RegisterViewModelManager<MatchViewModel>(Container, new ViewModelManager<MatchViewModel>());
            this.RegisterController<BlockingFiveNamespace.MatchController>(Container, this.MatchController);
            this.RegisterViewModelManager<MenuViewModel>(Container, new ViewModelManager<MenuViewModel>());
            this.RegisterController<BlockingFiveNamespace.MenuController>(Container, this.MenuController);
            this.RegisterViewModelManager<HUDViewModel>(Container, new ViewModelManager<HUDViewModel>());
            this.RegisterController<BlockingFiveNamespace.HUDController>(Container, this.HUDController);
            this.RegisterViewModelManager<DialogViewModel>(Container, new ViewModelManager<DialogViewModel>());
            this.RegisterController<BlockingFiveNamespace.DialogController>(Container, this.DialogController);
            this.RegisterViewModelManager<TutorialViewModel>(Container, new ViewModelManager<TutorialViewModel>());
            this.RegisterController<BlockingFiveNamespace.TutorialController>(Container, this.TutorialController);
            // Only these four view models are registered as named instances. Menu, HUD, Dialog and
            // Tutorial view models get managers above but no instance here.
            this.RegisterViewModel<GameViewModel>(Container, Game, "Game");
            this.RegisterViewModel<MatchViewModel>(Container, Match, "Match");
            this.RegisterViewModel<TimeViewModel>(Container, Time, "Time");
            this.RegisterViewModel<GameCameraViewModel>(Container, GameCamera, "GameCamera");
        }
    }
    
	/// <summary>
	/// This is the extendable SystemLoader. 
	/// </summary>
    public class NoesisSystemLoader : NoesisSystemLoaderBase
    {
        public override void Load()
        {
            // Called first so the dialog and tutorial controllers exist and are registered in the
            // container before their setup calls below run.
            base.Load();
            // The dialog and tutorial screens have no view of their own, so their view models
            // are created here, where the screens' loader does its setup.
            this.DialogController.CreateDialog();
            // Runs after CreateDialog, so anything the tutorial setup reads from the dialog
            // controller is already in place.
            this.TutorialController.CreateTutorial();
        }
    }
}
