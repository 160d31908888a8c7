// Stand-in for DOTween (DG.Tweening): plain tweens on engine time. A tween waits its delay, takes the
// current value as its start, moves linearly to the end value over its duration (eases are ignored),
// sets the end value, then calls OnComplete. Tweens advance at EngineLoop.OnFrame, after the frame's
// behaviours and coroutines; a zero-duration tween finishes at the first OnFrame after it is made (the
// end of the same frame when made during one), so settings chained after it still apply.
// Kill/Complete match a tween's id or target. Everything is forgotten on EngineLoop.OnReset.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InOutQuad, InCirc }

    public enum AxisConstraint { None, X, Y, Z }

    public class Tween
    {
        public object id;
        public object target;
        internal float CreatedAt, Delay, Duration;
        internal bool Started, Done;
        internal TweenCallback Completed;
        internal Action Begin;          // takes the start value
        internal Action<float> Apply;   // sets the value at progress 0..1

        internal void Finish(bool callback)
        {
            if (Done) return;
            if (!Started) { Started = true; Begin(); }
            Done = true;
            Apply(1);
            if (callback) Completed?.Invoke();
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> Tweens = new List<Tween>();

        static DOTween()
        {
            EngineLoop.OnFrame += Update;
            EngineLoop.OnReset += () => Tweens.Clear();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return Add(null, duration, () => from = getter(), t => setter(from + (endValue - from) * t));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            var from = Vector3.zero;
            return Add(null, duration, () => from = getter(), t => setter(from + (endValue - from) * t));
        }

        /// <summary>Moves one axis; the other axes keep whatever the getter returns at each step.</summary>
        public static Tweener ToAxis(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float endValue, float duration,
            AxisConstraint axisConstraint = AxisConstraint.X)
        {
            float from = 0;
            return Add(null, duration, () => from = Axis(getter(), axisConstraint), t =>
            {
                var v = getter();
                var a = from + (endValue - from) * t;
                if (axisConstraint == AxisConstraint.X) v.x = a;
                else if (axisConstraint == AxisConstraint.Y) v.y = a;
                else if (axisConstraint == AxisConstraint.Z) v.z = a;
                setter(v);
            });
        }

        /// <summary>Stops the tweens with this id or target, without setting their end values unless complete.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            var hit = Matching(targetOrId);
            foreach (var t in hit)
            {
                if (complete) t.Finish(true);
                t.Done = true;
            }
            Tweens.RemoveAll(t => t.Done);
            return hit.Count;
        }

        /// <summary>Jumps the tweens with this id or target to their end; OnComplete runs only if withCallbacks.</summary>
        public static int Complete(object targetOrId, bool withCallbacks = false)
        {
            var hit = Matching(targetOrId);
            foreach (var t in hit) t.Finish(withCallbacks);
            Tweens.RemoveAll(t => t.Done);
            return hit.Count;
        }

        /// <summary>Tweens made and not yet finished or killed.</summary>
        internal static Tweener Add(object target, float duration, Action begin, Action<float> apply)
        {
            var t = new Tweener { target = target, Duration = duration, CreatedAt = Time.time, Begin = begin, Apply = apply };
            Tweens.Add(t);
            return t;
        }

        static List<Tween> Matching(object targetOrId)
        {
            return Tweens.Where(t => !t.Done && targetOrId != null
                && (Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId))).ToList();
        }

        static float Axis(Vector3 v, AxisConstraint a)
        {
            return a == AxisConstraint.Y ? v.y : a == AxisConstraint.Z ? v.z : v.x;
        }

        static void Update()
        {
            foreach (var t in Tweens.ToList())
            {
                if (t.Done) continue;
                var elapsed = Time.time - (t.CreatedAt + t.Delay);
                if (elapsed < -1e-4f) continue;
                if (elapsed >= t.Duration - 1e-4f) { t.Finish(true); continue; }
                if (!t.Started) { t.Started = true; t.Begin(); }
                t.Apply(Math.Max(0, elapsed) / t.Duration);
            }
            Tweens.RemoveAll(t => t.Done);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.Delay = delay; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.Completed = action; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return ColorTween(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return ColorTween(target, () => target.color, c => target.color = c, endValue, duration);
        }

        /// <summary>Moves the alpha only, so a colour tween running on the same graphic keeps its rgb.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(target, duration, () => from = target.color.a, t =>
            {
                var c = target.color;
                c.a = from + (endValue - from) * t;
                target.color = c;
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(target, duration, () => from = target.alpha, t => target.alpha = from + (endValue - from) * t);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return VectorTween(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        /// <summary>Moves the Euler angles linearly (the stand-in's Quaternion holds Euler angles).</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return VectorTween(target, () => target.rotation.eulerAngles, v => target.rotation = Quaternion.Euler(v.x, v.y, v.z), endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOLocalRotate(target, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return VectorTween(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        /// <summary>Moves the camera's position by random offsets that shrink to zero (when fadeOut), then puts it back.</summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3, int vibrato = 10,
            float randomness = 90, bool fadeOut = true)
        {
            var origin = Vector3.zero;
            return DOTween.Add(target, duration, () => origin = target.transform.position, t =>
            {
                var s = t >= 1 ? 0 : strength * (fadeOut ? 1 - t : 1);
                target.transform.position = origin + UnityEngine.Random.onUnitSphere * s;
            });
        }

        static Tweener ColorTween(object target, Func<Color> get, Action<Color> set, Color to, float duration)
        {
            var from = new Color();
            return DOTween.Add(target, duration, () => from = get(), t => set(new Color(
                from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t)));
        }

        static Tweener VectorTween(object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            var from = Vector3.zero;
            return DOTween.Add(target, duration, () => from = get(), t => set(from + (to - from) * t));
        }
    }
}

namespace DG.Tweening.Core
{
    // Imported by the game but nothing is used; a type is needed for the namespace to exist in the assembly.
    internal static class NamespaceMarker { }
}
