// Stand-in for UniRx: Timer, Interval, Take, EveryUpdate and Subscribe(onNext), handed on to System.Reactive
// with a scheduler whose clock is the engine time. Timers fire during EngineLoop.Frame (its OnFrame hook),
// on the frame loop's thread; EngineLoop.Reset drops every timer and frame subscription.
using System;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Default = new Unit();
        public bool Equals(Unit other) { return true; }
        public override bool Equals(object obj) { return obj is Unit; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return "()"; }
    }

    public static class Observable
    {
        /// <summary>Emits 0 once, dueTime of engine time after Subscribe, then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Rx.Defer(() => Rx.Timer(EngineClock.Now + dueTime, EngineClock.Scheduler));
        }

        /// <summary>Emits 0, 1, 2, ... every period of engine time, the first one period after Subscribe.</summary>
        public static IObservable<long> Interval(TimeSpan period)
        {
            return Rx.Defer(() => Rx.Timer(EngineClock.Now + period, period, EngineClock.Scheduler));
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            return Rx.Take(source, count);
        }

        /// <summary>Emits once a frame, at the end of EngineLoop.Frame.</summary>
        public static IObservable<Unit> EveryUpdate()
        {
            return Rx.Defer(() => EngineClock.Frames);
        }
    }

    public static class ObservableExtensions
    {
        class ActionObserver<T> : IObserver<T>
        {
            public Action<T> OnNextAction;
            public void OnNext(T value) { OnNextAction(value); }
            public void OnError(Exception error) { ExceptionDispatchInfo.Capture(error).Throw(); }
            public void OnCompleted() { }
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T> { OnNextAction = onNext });
        }
    }

    /// <summary>The engine clock as a System.Reactive scheduler, moved on once a frame.</summary>
    static class EngineClock
    {
        static readonly DateTimeOffset Origin = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
        static HistoricalScheduler _scheduler;
        static Subject<Unit> _frames;

        static EngineClock()
        {
            EngineLoop.OnFrame += Tick;
            EngineLoop.OnReset += () =>
            {
                _scheduler = null;
                _frames = null;
            };
        }

        /// <summary>Time.time as a point on the scheduler's clock.</summary>
        public static DateTimeOffset Now
        {
            get { return Origin + TimeSpan.FromSeconds(Time.time); }
        }

        public static HistoricalScheduler Scheduler
        {
            get { return _scheduler ?? (_scheduler = new HistoricalScheduler(Now)); }
        }

        public static Subject<Unit> Frames
        {
            get { return _frames ?? (_frames = new Subject<Unit>()); }
        }

        /// <summary>Frame observers first, then every timer due by now (within half a frame step, so
        /// float rounding of Time.time never delays a timer by a frame).</summary>
        static void Tick()
        {
            _frames?.OnNext(Unit.Default);
            var scheduler = Scheduler;
            var target = Now + TimeSpan.FromSeconds(EngineLoop.StepTime / 2);
            if (target <= scheduler.Now) return;
            try
            {
                scheduler.AdvanceTo(target);
            }
            catch
            {
                scheduler.Stop();
                throw;
            }
        }
    }
}

// Namespaces the game imports without using anything from them; a type in each makes them exist.
namespace UniRx.Triggers { internal static class NamespaceMarker { } }
