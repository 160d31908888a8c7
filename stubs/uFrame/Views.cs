// Stand-in for the uFrame MVVM views (uFrame.MVVM.ViewBase, uFrame.MVVM.Bindings, uFrame.MVVM.Services):
// a view is bound to one view model (InitializeViewModel, Bind, then KernelLoaded), binds handlers to
// its properties, and creates the views of other view models (InstantiateView) without prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Invert.StateMachine;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;

namespace uFrame.MVVM
{
    public abstract class ViewBase : uFrameComponent, IBindable
    {
        /// <summary>The name of the shared view model this view uses if one is registered under it;
        /// by default the view-model type's name minus "ViewModel" (usually none is registered, so a new one is made).</summary>
        public virtual string DefaultIdentifier
        {
            get { return ViewModelType == null ? null : MVVMKernelExtensions.ShortName(ViewModelType); }
        }

        public virtual Type ViewModelType
        {
            get { return null; }
        }

        public ViewModel ViewModelObject { get; set; }

        public bool IsBound { get; private set; }

        /// <summary>Copies the inspector values into a view model this view obtained at boot.</summary>
        protected virtual void InitializeViewModel(ViewModel model)
        {
        }

        public virtual void Bind()
        {
        }

        protected virtual void OnEnable()
        {
        }

        /// <summary>A view added after the kernel is up (not through InstantiateView) binds on its first frame.</summary>
        protected virtual void Start()
        {
            if (!uFrameKernel.IsKernelLoaded || IsBound) return;
            uFrameKernel.Container.Inject(this);
            BindViewModel(null, true);
            SendKernelLoaded();
        }

        /// <summary>Emits once a frame while the view is alive and active; completes when it is destroyed.</summary>
        public IObservable<Unit> UpdateAsObservable()
        {
            return UniRx.Observable.EveryUpdate()
                .TakeWhile(_ => !IsDestroyed)
                .Where(_ => gameObject.activeSelf && enabled);
        }

        public IDisposable BindProperty<T>(P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            return ViewBindings.BindProperty(this, property, changed, onlyWhenChanged);
        }

        public IDisposable BindStateProperty(StateMachine property, Action<State> changed, bool onlyWhenChanged = true)
        {
            return ViewBindings.BindStateProperty(this, property, changed, onlyWhenChanged);
        }

        public ViewBase InstantiateView(ViewModel model)
        {
            return InstantiateView(model, Vector3.zero, Quaternion.identity);
        }

        /// <summary>
        /// Stands in for instantiating the view-model's prefab: a new GameObject with the
        /// view class named after the view model (TileViewModel -> TileView, else TileViewBase, same namespace
        /// and assembly), at the given position and rotation. Like Unity's Instantiate it gets Awake and
        /// OnEnable at once; then it is bound to the given model (InitializeViewModel is not called: the model's
        /// values stay), and gets KernelLoaded if the kernel is up.
        /// </summary>
        public ViewBase InstantiateView(ViewModel model, Vector3 position, Quaternion rotation)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            var viewType = ViewService.FindViewType(model.GetType());
            var go = new GameObject(viewType.Name);
            go.transform.position = position;
            go.transform.rotation = rotation;
            var view = (ViewBase)go.AddComponent(viewType);
            view.IsAwake = true;
            EngineLoop.SendMessage(view, "Awake");
            if (go.activeSelf && view.enabled) EngineLoop.SendMessage(view, "OnEnable");
            uFrameKernel.Container.Inject(view);
            view.BindViewModel(model, false);
            if (uFrameKernel.IsKernelLoaded) view.SendKernelLoaded();
            return view;
        }

        /// <summary>model, else the one already set, else the shared or a new one (ViewService); then
        /// InitializeViewModel if asked, then Bind.</summary>
        internal void BindViewModel(ViewModel model, bool initialize)
        {
            var vm = model ?? ViewModelObject ?? ViewService.ResolveViewModel(this);
            vm.BindOnce();
            ViewModelObject = vm;
            IsBound = true;
            if (initialize) InitializeViewModel(vm);
            Bind();
        }
    }
}

namespace uFrame.MVVM.Bindings
{
    /// <summary>
    /// Property bindings. The handler runs once with the current value at bind time, then on each later set
    /// of the property; with onlyWhenChanged only when the new value differs from the previous one. A binding
    /// whose view has been destroyed ends.
    /// </summary>
    public static class ViewBindings
    {
        public static IDisposable BindProperty<T>(IBindable bindable, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            IDisposable subscription = null;
            subscription = property.SubscribeChanges((old, value) =>
            {
                if (IsGone(bindable))
                {
                    subscription?.Dispose();
                    return;
                }
                if (onlyWhenChanged && EqualityComparer<T>.Default.Equals(old, value)) return;
                changed(value);
            });
            changed(property.Value);
            return subscription;
        }

        public static IDisposable BindStateProperty<T>(IBindable bindable, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            return BindProperty(bindable, property, changed, onlyWhenChanged);
        }

        /// <summary>
        /// For each view model in the collection now and each one added later: createView(vm), then
        /// added(view). When one leaves: removed(view). Nothing reads a parent, and there are no scene
        /// children to collect, so parent and viewFirst are ignored.
        /// </summary>
        public static IDisposable BindToViewCollection<T>(ViewBase view, ModelCollection<T> collection,
            Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed,
            Transform parent, bool viewFirst = false) where T : ViewModel
        {
            var views = new Dictionary<T, ViewBase>();
            Action<T> onAdded = vm =>
            {
                if (IsGone(view)) return;
                var created = createView(vm);
                if (created == null) return;
                views[vm] = created;
                added?.Invoke(created);
            };
            Action<T> onRemoved = vm =>
            {
                if (!views.TryGetValue(vm, out var old)) return;
                views.Remove(vm);
                if (!IsGone(view)) removed?.Invoke(old);
            };
            foreach (var vm in collection.ToList()) onAdded(vm);
            collection.Added += onAdded;
            collection.Removed += onRemoved;
            return System.Reactive.Disposables.Disposable.Create(() =>
            {
                collection.Added -= onAdded;
                collection.Removed -= onRemoved;
            });
        }

        static bool IsGone(IBindable bindable)
        {
            return bindable is UnityEngine.Object o && o.IsDestroyed;
        }
    }

    public static class BindingExtensions
    {
        /// <summary>Disposes the subscription at the next set of the property (with onlyWhenChanged, the
        /// next set to a different value).</summary>
        public static IDisposable DisposeWhenChanged<T>(this IDisposable disposable, P<T> sourceProperty, bool onlyWhenChanged = true)
        {
            IDisposable watch = null;
            var done = false;
            watch = sourceProperty.SubscribeChanges((old, value) =>
            {
                if (done || (onlyWhenChanged && EqualityComparer<T>.Default.Equals(old, value))) return;
                done = true;
                disposable.Dispose();
                watch?.Dispose();
            });
            return System.Reactive.Disposables.Disposable.Create(() =>
            {
                disposable.Dispose();
                watch.Dispose();
            });
        }
    }
}

namespace uFrame.MVVM.Services
{
    public static class ViewService
    {
        static readonly Dictionary<Type, Type> ViewTypes = new Dictionary<Type, Type>();

        /// <summary>The view model of another view (e.g. an inspector reference); if that view has none yet,
        /// it gets the one it will be bound to (ResolveViewModel).</summary>
        public static ViewModel FetchViewModel(ViewBase view)
        {
            if (view == null) return null;
            if (view.ViewModelObject == null) view.ViewModelObject = ResolveViewModel(view);
            return view.ViewModelObject;
        }

        /// <summary>The view model registered under (ViewModelType, DefaultIdentifier) if any, else a new one
        /// made through the controller registered for ViewModelType (Create with a new Guid).</summary>
        public static ViewModel ResolveViewModel(ViewBase view)
        {
            var container = uFrameKernel.Container;
            var type = view.ViewModelType;
            if (type == null) throw new InvalidOperationException(view.GetType().Name + " has no ViewModelType");
            var id = view.DefaultIdentifier;
            if (!string.IsNullOrEmpty(id) && container.IsRegistered(type, id)) return (ViewModel)container.Resolve(type, id);
            return MVVMKernelExtensions.CreateViewModel(container, type, Guid.NewGuid().ToString());
        }

        /// <summary>The view class for a view-model type: XView, else XViewBase, in its namespace and assembly.</summary>
        public static Type FindViewType(Type viewModelType)
        {
            if (ViewTypes.TryGetValue(viewModelType, out var found)) return found;
            var prefix = (viewModelType.Namespace == null ? "" : viewModelType.Namespace + ".") + MVVMKernelExtensions.ShortName(viewModelType);
            found = new[] { prefix + "View", prefix + "ViewBase" }
                .Select(n => viewModelType.Assembly.GetType(n))
                .FirstOrDefault(t => t != null && typeof(ViewBase).IsAssignableFrom(t) && !t.IsAbstract);
            if (found == null) throw new InvalidOperationException("No view class for " + viewModelType.FullName);
            ViewTypes[viewModelType] = found;
            return found;
        }
    }
}
