// Stand-in for the uFrame MVVM framework (uFrame.MVVM): view models, observable properties (P<T>),
// command signals, collections, view-model managers, controllers and the registration extensions the
// system loaders call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Serialization;

namespace uFrame.MVVM
{
    public abstract class ViewModel
    {
        internal bool IsBound;

        protected ViewModel(IEventAggregator aggregator)
        {
            Aggregator = aggregator;
        }

        public IEventAggregator Aggregator { get; set; }

        public string Identifier { get; set; }

        /// <summary>Creates the properties, signals and state machines; the framework calls it once.</summary>
        public virtual void Bind()
        {
        }

        public virtual void Read(ISerializerStream stream)
        {
        }

        public virtual void Write(ISerializerStream stream)
        {
        }

        protected virtual void FillCommands(List<ViewModelCommandInfo> list)
        {
        }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list)
        {
        }

        internal void BindOnce()
        {
            if (IsBound) return;
            IsBound = true;
            Bind();
        }
    }

    /// <summary>An observable property: every set of Value notifies the subscribers with the new value.</summary>
    public class P<T> : IObservable<T>
    {
        class Handler
        {
            public Action<T, T> Action;
            public bool Disposed;
        }

        readonly List<Handler> _handlers = new List<Handler>();
        T _value;

        public P()
        {
        }

        public P(ViewModel owner, string propertyName)
        {
            Owner = owner;
            PropertyName = propertyName;
        }

        public ViewModel Owner { get; }

        public string PropertyName { get; }

        public T Value
        {
            get { return _value; }
            set
            {
                var old = _value;
                LastValue = old;
                _value = value;
                OnSet();
                foreach (var h in _handlers.ToArray())
                    if (!h.Disposed) h.Action(old, value);
            }
        }

        /// <summary>Runs on each set, before the subscribers hear of it.</summary>
        protected virtual void OnSet()
        {
        }

        /// <summary>The value before the last set.</summary>
        public T LastValue { get; private set; }

        /// <summary>Calls changed(previous, new) on every later set, in subscription order.</summary>
        public IDisposable SubscribeChanges(Action<T, T> changed)
        {
            var h = new Handler { Action = changed };
            _handlers.Add(h);
            return System.Reactive.Disposables.Disposable.Create(() =>
            {
                h.Disposed = true;
                _handlers.Remove(h);
            });
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return SubscribeChanges((old, value) => observer.OnNext(value));
        }

        public override string ToString()
        {
            return _value == null ? "null" : _value.ToString();
        }
    }

    public class Signal<T> where T : ViewModelCommand, new()
    {
        public Signal(ViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public ViewModel ViewModel { get; }

        /// <summary>Set by the controller; OnNext calls it synchronously.</summary>
        public Action<T> Action { get; set; }

        /// <summary>Calls Action synchronously; a command without a Sender gets this signal's view model
        /// (so the view model's own ExecuteX(), which sets none, reaches the handler with its model).</summary>
        public void OnNext(T value)
        {
            if (value != null && value.Sender == null) value.Sender = ViewModel;
            Action?.Invoke(value);
        }
    }

    public class ViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    /// <summary>What FillCommands lists; nothing reads it back.</summary>
    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, object signal)
        {
        }

        public Type ParameterType { get; set; }
    }

    /// <summary>What FillProperties lists; nothing reads it back.</summary>
    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(object property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed = false)
        {
        }
    }

    /// <summary>A list of view models that raises Added/Removed for every item that enters or leaves it.</summary>
    public class ModelCollection<T> : Collection<T>
    {
        public ModelCollection(ViewModel owner, string propertyName)
        {
        }

        public event Action<T> Added;
        public event Action<T> Removed;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList()) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added?.Invoke(item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            Removed?.Invoke(item);
        }

        protected override void SetItem(int index, T item)
        {
            var old = this[index];
            base.SetItem(index, item);
            Removed?.Invoke(old);
            Added?.Invoke(item);
        }

        protected override void ClearItems()
        {
            var old = this.ToList();
            base.ClearItems();
            foreach (var item in old) Removed?.Invoke(item);
        }
    }

    public interface IViewModelManager : IEnumerable
    {
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    public class ViewModelManager<T> : IViewModelManager, IEnumerable<T> where T : ViewModel
    {
        readonly List<T> _items = new List<T>();

        public void Add(ViewModel viewModel)
        {
            if (viewModel is T item && !_items.Contains(item)) _items.Add(item);
        }

        public void Remove(ViewModel viewModel)
        {
            if (viewModel is T item) _items.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public interface IBindable
    {
    }

    /// <summary>
    /// Makes and initializes view models of one type. Create(id): CreateEmpty, Bind once, then Initialize at
    /// once if the kernel has set the controller up, else right after its Setup.
    /// </summary>
    public abstract class Controller
    {
        IEventAggregator _eventAggregator;
        Type _viewModelType;

        /// <summary>Injected; falls back to the kernel's aggregator.</summary>
        [Inject]
        public IEventAggregator EventAggregator
        {
            get { return _eventAggregator ?? uFrameKernel.EventAggregator; }
            set { _eventAggregator = value; }
        }

        [Inject]
        public IUFrameContainer Container { get; set; }

        public bool IsSetUp { get; private set; }

        /// <summary>The type CreateEmpty makes (asked once).</summary>
        public Type ViewModelType
        {
            get { return _viewModelType ?? (_viewModelType = CreateEmpty()?.GetType()); }
        }

        public virtual void Setup()
        {
        }

        public virtual void Initialize(ViewModel viewModel)
        {
        }

        public abstract ViewModel CreateEmpty();

        public virtual void DisposingViewModel(ViewModel viewModel)
        {
        }

        public ViewModel Create(string identifier)
        {
            var vm = CreateEmpty();
            vm.Identifier = identifier;
            vm.BindOnce();
            if (IsSetUp) Initialize(vm);
            else uFrameKernel.PendingViewModels.Add(vm);
            return vm;
        }

        public IObservable<T> OnEvent<T>()
        {
            return EventAggregator.OnEvent<T>();
        }

        public void Publish(object eventMessage)
        {
            EventAggregator.Publish(eventMessage);
        }

        internal void SetupByKernel()
        {
            if (IsSetUp) return;
            Setup();
            IsSetUp = true;
            foreach (var vm in uFrameKernel.TakePending(ViewModelType)) Initialize(vm);
        }
    }

    /// <summary>
    /// Registration as the loaders call it. The first registration of a controller type, of a manager's
    /// view-model type and of a (view-model type, identifier) pair is kept; later ones are ignored, so two
    /// loaders registering the same things leave one of each. Managers are registered under
    /// IViewModelManager with the view-model type's name minus "ViewModel" (TileViewModel -> "Tile").
    /// </summary>
    public static class MVVMKernelExtensions
    {
        public static void RegisterViewModelManager<TViewModel>(this IUFrameContainer container, IViewModelManager manager)
            where TViewModel : ViewModel
        {
            var name = ShortName(typeof(TViewModel));
            if (manager != null && !container.IsRegistered(typeof(IViewModelManager), name))
                container.RegisterInstance(typeof(IViewModelManager), manager, name);
        }

        public static void RegisterViewModelManager<TViewModel>(this SystemLoader loader, IUFrameContainer container, IViewModelManager manager)
            where TViewModel : ViewModel
        {
            container.RegisterViewModelManager<TViewModel>(manager);
        }

        public static void RegisterController<TController>(this IUFrameContainer container, TController controller)
            where TController : Controller
        {
            if (controller == null || container.IsRegistered(typeof(TController))) return;
            container.RegisterInstance(typeof(TController), controller);
            if (controller.GetType() != typeof(TController) && !container.IsRegistered(controller.GetType()))
                container.RegisterInstance(controller.GetType(), controller);
        }

        public static void RegisterController<TController>(this SystemLoader loader, IUFrameContainer container, TController controller)
            where TController : Controller
        {
            container.RegisterController(controller);
        }

        public static void RegisterViewModel<TViewModel>(this IUFrameContainer container, TViewModel viewModel, string identifier)
            where TViewModel : ViewModel
        {
            if (viewModel == null || container.IsRegistered(typeof(TViewModel), identifier)) return;
            container.RegisterInstance(typeof(TViewModel), viewModel, identifier);
        }

        public static void RegisterViewModel<TViewModel>(this SystemLoader loader, IUFrameContainer container, TViewModel viewModel, string identifier)
            where TViewModel : ViewModel
        {
            container.RegisterViewModel(viewModel, identifier);
        }

        /// <summary>The view model registered under the identifier if there is one, else a new one (see CreateViewModel(container, type, id)).</summary>
        public static TViewModel CreateViewModel<TViewModel>(this SystemLoader loader, string identifier)
            where TViewModel : ViewModel
        {
            var container = loader.Container ?? uFrameKernel.Container;
            if (container.IsRegistered(typeof(TViewModel), identifier))
                return (TViewModel)container.Resolve(typeof(TViewModel), identifier);
            return (TViewModel)CreateViewModel(container, typeof(TViewModel), identifier);
        }

        /// <summary>A new view model through the registered controller for its type (Create); with no such
        /// controller, constructed with the aggregator and bound, and initialized by the controller that the kernel sets up later.</summary>
        public static ViewModel CreateViewModel(IUFrameContainer container, Type viewModelType, string identifier)
        {
            var controller = container.ResolveAll<Controller>().FirstOrDefault(c => c.ViewModelType == viewModelType);
            if (controller != null) return controller.Create(identifier);
            var vm = (ViewModel)Activator.CreateInstance(viewModelType, container.Resolve<IEventAggregator>() ?? uFrameKernel.EventAggregator);
            vm.Identifier = identifier;
            vm.BindOnce();
            uFrameKernel.PendingViewModels.Add(vm);
            return vm;
        }

        /// <summary>TileViewModel -> "Tile", HUDViewModel -> "HUD".</summary>
        public static string ShortName(Type viewModelType)
        {
            var name = viewModelType.Name;
            return name.EndsWith("ViewModel") ? name.Substring(0, name.Length - "ViewModel".Length) : name;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class UFGroup : Attribute
    {
        public UFGroup(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class UFToggleGroup : Attribute
    {
        public UFToggleGroup(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
