// Stand-in for the DG.Tweening library: tweens that move, scale and fade over the simulated time
// (SetUpdate(true) runs on unscaled time), sequences, and their OnStepComplete/OnComplete callbacks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutCubic = 0, OutQuart = 1 }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal bool independentUpdate, killed, started, nested;
        internal object target;
        internal TweenCallback onComplete, onStepComplete;

        internal abstract void Begin();
        internal abstract void Apply(float t);

        /// <summary>Moves the tween to a time; true once it has reached its end.</summary>
        internal bool Seek(float time)
        {
            if (!started) { started = true; Begin(); }
            elapsed = Math.Min(time, duration);
            Apply(duration <= 0 ? 1 : elapsed / duration);
            return elapsed >= duration;
        }

        internal void Finish()
        {
            killed = true;
            onStepComplete?.Invoke();
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 end;
        Vector3 start;

        internal Tweener(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
        {
            this.target = target; this.getter = getter; this.setter = setter; this.end = end; this.duration = duration;
            DOTween.active.Add(this);
        }
        internal override void Begin() { start = getter(); }
        internal override void Apply(float t) { setter(Vector3.Lerp(start, end, t)); }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        internal float lastStart;

        internal Sequence() { DOTween.active.Add(this); }
        internal override void Begin() { }
        internal override void Apply(float t)
        {
            foreach (var item in items)
            {
                var tween = item.Value;
                if (tween.killed || elapsed < item.Key) continue;
                if (tween.Seek(elapsed - item.Key)) tween.Finish();
            }
        }

        internal void Add(Tween t, float at)
        {
            t.nested = true;
            DOTween.active.Remove(t);
            items.Add(new KeyValuePair<float, Tween>(at, t));
            lastStart = at;
            duration = Math.Max(duration, at + t.duration);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>Advances every running tween by one frame; the runtime calls it.</summary>
        internal static void Tick()
        {
            foreach (var t in active.ToArray())
            {
                if (t.killed || t.nested) { active.Remove(t); continue; }
                float dt = t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
                try { if (t.Seek(t.elapsed + dt)) { active.Remove(t); t.Finish(); } }
                catch (Exception e) { active.Remove(t); Debug.LogException(e); }
            }
        }

        internal static int Kill(object target, bool complete)
        {
            var found = active.Where(t => t.target == target && !t.killed).ToArray();
            foreach (var t in found)
            {
                active.Remove(t);
                if (complete) { t.Seek(t.duration); t.Finish(); } else t.killed = true;
            }
            return found.Length;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here, unlike DOTween, which rounds the values to whole numbers when
        /// it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.position, v => target.position = v, endValue, duration);
        }
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            var end = target.position; end.x = endValue;
            return DOMove(target, end, duration);
        }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            var end = target.localPosition; end.y = endValue;
            return DOLocalMove(target, end, duration);
        }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete) + (target is Transform ? 0 : DOTween.Kill(target.transform, complete));
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            // Only red, green and blue are tweened, and alpha jumps to the end value on the first
            // step, where DOTween tweens alpha as well.
            return new Tweener(target, () => new Vector3(target.color.r, target.color.g, target.color.b),
                v => target.color = new Color(v.x, v.y, v.z, endValue.a), new Vector3(endValue.r, endValue.g, endValue.b), duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored, so every tween here moves linearly, where DOTween shapes its
        /// progress by the chosen curve.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.Add(t, s.duration); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s.Add(t, s.lastStart); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            var gap = new Tweener(null, () => Vector3.zero, v => { }, Vector3.zero, interval);
            s.Add(gap, s.duration);
            return s;
        }
    }
}

namespace DG.Tweening.Core
{
    public class DOTweenSettings { }
}
