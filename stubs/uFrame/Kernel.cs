// Stand-in for the uFrame kernel (uFrame.Kernel): event aggregator, system loaders, services and the
// kernel behaviour that boots them in its Start: loaders' Load, services registered, injection, services'
// and controllers' Setup, then every view in the scene bound and told KernelLoaded.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        /// <summary>Every later Publish whose message is a T, synchronously and in subscription order.</summary>
        IObservable<T> OnEvent<T>();
        void Publish(object eventMessage);
    }

    public class EventAggregator : IEventAggregator
    {
        class Handler
        {
            public Type Type;
            public Action<object> Action;
            public bool Disposed;
        }

        class Stream<T> : IObservable<T>
        {
            public EventAggregator Owner;

            public IDisposable Subscribe(IObserver<T> observer)
            {
                var h = new Handler { Type = typeof(T), Action = e => observer.OnNext((T)e) };
                Owner._handlers.Add(h);
                return System.Reactive.Disposables.Disposable.Create(() =>
                {
                    h.Disposed = true;
                    Owner._handlers.Remove(h);
                });
            }
        }

        readonly List<Handler> _handlers = new List<Handler>();

        public IObservable<T> OnEvent<T>()
        {
            return new Stream<T> { Owner = this };
        }

        public void Publish(object eventMessage)
        {
            if (eventMessage == null) return;
            foreach (var h in _handlers.ToArray())
                if (!h.Disposed && h.Type.IsInstanceOfType(eventMessage)) h.Action(eventMessage);
        }
    }

    public class EventArgs
    {
    }

    /// <summary>A behaviour that takes part in the kernel: KernelLoaded once the kernel is up, and Publish.</summary>
    public class uFrameComponent : MonoBehaviour
    {
        internal bool KernelLoadedSent;

        public virtual void KernelLoaded()
        {
        }

        public void Publish(object eventMessage)
        {
            uFrameKernel.EventAggregator.Publish(eventMessage);
        }

        public IObservable<T> OnEvent<T>()
        {
            return uFrameKernel.EventAggregator.OnEvent<T>();
        }

        internal void SendKernelLoaded()
        {
            if (KernelLoadedSent) return;
            KernelLoadedSent = true;
            KernelLoaded();
        }
    }

    /// <summary>Put in the scene beside the kernel; the kernel sets Container and EventAggregator, then calls Load.</summary>
    public class SystemLoader : MonoBehaviour
    {
        public IUFrameContainer Container { get; set; }
        public IEventAggregator EventAggregator { get; set; }

        public virtual void Load()
        {
        }
    }

    /// <summary>A service in the scene: registered in the container by its own type, injected, then Setup.</summary>
    public abstract class SystemServiceMonoBehavior : uFrameComponent
    {
        public virtual void Setup()
        {
        }
    }

    /// <summary>
    /// The kernel. Boots in its Start (the first frame): 1) container and aggregator; 2) every SystemLoader
    /// in the scene (creation order) gets Container/EventAggregator and Load(); 3) every SystemServiceMonoBehavior
    /// is registered under its own type; 4) loaders, services and registered controllers are injected;
    /// 5) services' Setup(), then each controller's Setup() followed by Initialize of the view models made
    /// for it so far; 6) IsKernelLoaded = true, every ViewBase in the scene is bound (creation order), then
    /// every uFrameComponent gets KernelLoaded() (creation order). EngineLoop.Reset forgets all of it.
    /// </summary>
    public class uFrameKernel : MonoBehaviour
    {
        static IUFrameContainer _container;
        static IEventAggregator _eventAggregator;

        /// <summary>View models created while their controller was not set up yet; Initialize follows its Setup.</summary>
        internal static readonly List<ViewModel> PendingViewModels = new List<ViewModel>();

        static uFrameKernel()
        {
            EngineLoop.OnReset += ResetKernel;
        }

        public static bool IsKernelLoaded { get; private set; }

        /// <summary>The scene's container (made on first use; holds the aggregator and itself).</summary>
        public static IUFrameContainer Container
        {
            get
            {
                if (_container == null)
                {
                    _container = new UFrameContainer();
                    _container.RegisterInstance<IEventAggregator>(EventAggregator);
                }
                return _container;
            }
        }

        public static IEventAggregator EventAggregator
        {
            get { return _eventAggregator ?? (_eventAggregator = new global::uFrame.Kernel.EventAggregator()); }
        }

        static void ResetKernel()
        {
            IsKernelLoaded = false;
            _container = null;
            _eventAggregator = null;
            PendingViewModels.Clear();
        }

        void Start()
        {
            if (IsKernelLoaded) return;
            var container = Container;
            var aggregator = EventAggregator;

            var loaders = FindObjectsOfType<SystemLoader>();
            foreach (var loader in loaders)
            {
                loader.Container = container;
                loader.EventAggregator = aggregator;
                loader.Load();
            }

            var services = FindObjectsOfType<SystemServiceMonoBehavior>();
            foreach (var service in services) container.RegisterInstance(service.GetType(), service);

            var controllers = container.ResolveAll<Controller>().ToList();
            foreach (var loader in loaders) container.Inject(loader);
            foreach (var service in services) container.Inject(service);
            foreach (var controller in controllers) container.Inject(controller);

            foreach (var service in services) service.Setup();
            foreach (var controller in controllers) controller.SetupByKernel();

            IsKernelLoaded = true;
            foreach (var view in FindObjectsOfType<ViewBase>())
            {
                if (view.IsBound) continue;
                container.Inject(view);
                view.BindViewModel(null, true);
            }
            foreach (var component in FindObjectsOfType<uFrameComponent>()) component.SendKernelLoaded();
        }

        /// <summary>Takes the pending view models of the given type out of the list, in creation order.</summary>
        internal static List<ViewModel> TakePending(Type viewModelType)
        {
            var taken = PendingViewModels.Where(vm => vm.GetType() == viewModelType).ToList();
            PendingViewModels.RemoveAll(taken.Contains);
            return taken;
        }
    }
}

// Namespaces the game imports without using anything from them; a type in each makes them exist.
namespace uFrame { internal static class NamespaceMarker { } }
namespace uFrame.Attributes { internal static class NamespaceMarker { } }
namespace uFrame.ECS { internal static class NamespaceMarker { } }
namespace uFrame.Service { internal static class NamespaceMarker { } }
namespace uFrame.Kernel.Serialization { internal static class NamespaceMarker { } }
namespace uFrame.Serialization.FullSerializer { internal static class NamespaceMarker { } }
namespace uFrame.MVVM.Commands { internal static class NamespaceMarker { } }
namespace uFrame.MVVM.Events { internal static class NamespaceMarker { } }
