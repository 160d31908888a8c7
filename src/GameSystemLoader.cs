/*
 * Builds the Game system's view models and controllers on first use and registers them with the
 * dependency container. Each view model property lazily creates its instance through
 * CreateViewModel under a fixed name, and each controller property lazily creates its instance
 * through Container.CreateInstance. Load then registers a view model manager and a controller for
 * eight view model types, followed by the four named view model instances. GameSystemLoader is the
 * subclass to extend, and its Load runs the base registration unchanged.
 */
using uFrame.MVVM;

namespace BlockingFiveNamespace {
    
    
    /// <summary>
    /// Loader for the Game system.  Provides its view model instances and controllers.
    /// </summary>
    public class GameSystemLoaderBase : uFrame.Kernel.SystemLoader {
        
        /// <summary>
        /// The four view model fields are filled only by their getters, because the matching
        /// setters discard any value.
        /// </summary>
        private GameViewModel _Game;
        
        private MatchViewModel _Match;
        
        private TimeViewModel _Time;
        
        private GameCameraViewModel _GameCamera;
        
        /// <summary>
        /// The eight controller fields start null and are filled either by their getter or by an
        /// assignment through the setter, for example by injection through the Inject attribute.
        /// </summary>
        private GameController _GameController;
        
        private GameCameraController _GameCameraController;
        
        private MatchController _MatchController;
        
        private TileController _TileController;
        
        private BackcolorController _BackcolorController;
        
        private TimeController _TimeController;
        
        private MachineController _MachineController;
        
        private IntroController _IntroController;

        /// <summary>
        /// The name given to Inject matches the name passed to CreateViewModel and to
        /// RegisterViewModel in Load, so the instance created here is the one registered as "Game".
        /// </summary>
        [uFrame.IOC.Inject("Game")]
        public virtual GameViewModel Game {
            get {
                // Created on the first read and returned unchanged on later reads, since the field
                // is never cleared.
                if ((this._Game == null)) {
                    this._Game = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<GameViewModel>(this, "Game");
                }
                return this._Game;
            }
            // Any assigned value, injected or not, is dropped, so a second GameViewModel cannot
            // replace the one the getter creates.
            set {
            }
        }

        [uFrame.IOC.Inject("Match")]
        public virtual MatchViewModel Match {
            get {
                if ((this._Match == null)) {
                    // Same create-once pattern, under the name "Match", which is also the name
                    // Load registers it with.
                    this._Match = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<MatchViewModel>(this, "Match");
                }
                return this._Match;
            }
            set {
            }
        }

        [uFrame.IOC.Inject("Time")]
        public virtual TimeViewModel Time {
            get {
                if ((this._Time == null)) {
                    this._Time = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<TimeViewModel>(this, "Time");
                }
                return this._Time;
            }
            set {
            }
        }

        [uFrame.IOC.Inject("GameCamera")]
        public virtual GameCameraViewModel GameCamera {
            get {
                if ((this._GameCamera == null)) {
                    this._GameCamera = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<GameCameraViewModel>(this, "GameCamera");
                }
                return this._GameCamera;
            }
            set {
            }
        }

        [uFrame.IOC.Inject()]
        public virtual GameController GameController {
            get {
                // CreateInstance builds the controller through the container; the as-cast yields
                // null if the result is not a GameController, and then the next read tries to
                // create it again.
                if ((this._GameController == null)) {
                    this._GameController = (this.Container.CreateInstance(typeof(GameController)) as GameController);
                }
                return this._GameController;
            }
            set {
                // An assigned controller replaces any lazily created one, and it is what Load
                // registers if it is set before Load runs.
                this._GameController = value;
            }
        }

        [uFrame.IOC.Inject()]
        public virtual GameCameraController GameCameraController {
            get {
                // Same lazy pattern as GameController, with GameCameraController as the type
                // created and checked by the cast.
                if ((this._GameCameraController == null)) {
                    this._GameCameraController = (this.Container.CreateInstance(typeof(GameCameraController)) as GameCameraController);
                }
                return this._GameCameraController;
            }
            set {
                this._GameCameraController = value;
            }
        }

        [uFrame.IOC.Inject()]
        public virtual MatchController MatchController {
            get {
                if ((this._MatchController == null)) {
                    this._MatchController = (this.Container.CreateInstance(typeof(MatchController)) as MatchController);
                }
                return this._MatchController;
            }
            set {
                this._MatchController = value;
            }
        }

        [uFrame.IOC.Inject()]
        public virtual TileController TileController {
            get {
                if ((this._TileController == null)) {
                    this._TileController = (this.Container.CreateInstance(typeof(TileController)) as TileController);
                }
                return this._TileController;
            }
            set {
                this._TileController = value;
            }
        }

        [uFrame.IOC.Inject()]
        public virtual BackcolorController BackcolorController {
            get {
                if ((this._BackcolorController == null)) {
                    this._BackcolorController = (this.Container.CreateInstance(typeof(BackcolorController)) as BackcolorController);
                }
                return this._BackcolorController;
            }
            set {
                this._BackcolorController = value;
            }
        }

        [uFrame.IOC.Inject()]
        public virtual TimeController TimeController {
            get {
                if ((this._TimeController == null)) {
                    this._TimeController = (this.Container.CreateInstance(typeof(TimeController)) as TimeController);
                }
                return this._TimeController;
            }
            set {
                this._TimeController = value;
            }
        }

        [uFrame.IOC.Inject()]
        public virtual MachineController MachineController {
            get {
                if ((this._MachineController == null)) {
                    this._MachineController = (this.Container.CreateInstance(typeof(MachineController)) as MachineController);
                }
                return this._MachineController;
            }
            set {
                this._MachineController = value;
            }
        }

        [uFrame.IOC.Inject()]
        public virtual IntroController IntroController {
            get {
                // Last of the eight controllers; Load registers it right after IntroViewModel's
                // manager.
                if ((this._IntroController == null)) {
                    this._IntroController = (this.Container.CreateInstance(typeof(IntroController)) as IntroController);
                }
                return this._IntroController;
            }
            set {
                this._IntroController = value;
            }
        }


        /// <summary>
        /// Registers the view model managers, controllers and view model instances of this system in the container.
        /// </summary>
        public override void Load() {
            // Each view model type gets its manager registered just before its controller. Reading
            // each controller property here creates that controller if nothing was assigned
            // earlier.
            this.Container.RegisterViewModelManager<GameViewModel>(new uFrame.MVVM.ViewModelManager<GameViewModel>());
            this.Container.RegisterController<GameController>(this.GameController);
            this.Container.RegisterViewModelManager<GameCameraViewModel>(new uFrame.MVVM.ViewModelManager<GameCameraViewModel>());
            this.Container.RegisterController<GameCameraController>(this.GameCameraController);
            this.Container.RegisterViewModelManager<MatchViewModel>(new uFrame.MVVM.ViewModelManager<MatchViewModel>());
            this.Container.RegisterController<MatchController>(this.MatchController);
            // TileViewModel, BackcolorViewModel, MachineViewModel and IntroViewModel get a manager
            // and a controller but no named instance in this method.
            this.Container.RegisterViewModelManager<TileViewModel>(new uFrame.MVVM.ViewModelManager<TileViewModel>());
            this.Container.RegisterController<TileController>(this.TileController);
            this.Container.RegisterViewModelManager<BackcolorViewModel>(new uFrame.MVVM.ViewModelManager<BackcolorViewModel>());
            this.Container.RegisterController<BackcolorController>(this.BackcolorController);
            this.Container.RegisterViewModelManager<TimeViewModel>(new uFrame.MVVM.ViewModelManager<TimeViewModel>());
            this.Container.RegisterController<TimeController>(this.TimeController);
            this.Container.RegisterViewModelManager<MachineViewModel>(new uFrame.MVVM.ViewModelManager<MachineViewModel>());
            this.Container.RegisterController<MachineController>(this.MachineController);
            this.Container.RegisterViewModelManager<IntroViewModel>(new uFrame.MVVM.ViewModelManager<IntroViewModel>());
            this.Container.RegisterController<IntroController>(this.IntroController);
            // The four named instances are registered only after every manager and controller
            // above; each getter creates its view model here if it was not read earlier.
            this.Container.RegisterViewModel<GameViewModel>(this.Game, "Game");
            this.Container.RegisterViewModel<MatchViewModel>(this.Match, "Match");
            this.Container.RegisterViewModel<TimeViewModel>(this.Time, "Time");
            this.Container.RegisterViewModel<GameCameraViewModel>(this.GameCamera, "GameCamera");
        }
    }
    
    /// <summary>
    /// Extension point for the GameSystemLoaderBase class
    /// </summary>
    public class GameSystemLoader : GameSystemLoaderBase {

        /// <summary>
        /// Calls the base registration and adds nothing; code added after base.Load can rely on
        /// every registration made there.
        /// </summary>
        public override void Load() {
            base.Load();
        }
    }
}
