// A small replacement for DOTween (not DOTween itself), written from what src/Assets calls:
// tweens and sequences on a timeline, with eases, loops, callbacks, pause, restart and kill.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T newValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();
    /// <summary>
    /// Only four of DOTween's eases exist in this stub.
    /// </summary>
    public enum Ease { Linear, InOutSine, InBack, OutQuad }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast }
    public enum LogBehaviour { ErrorsOnly }

    public abstract class Tween
    {
        internal static readonly List<Tween> all = new List<Tween>(); // the tweens that play by themselves
        internal float duration, elapsed, position = -1; // position: where the timeline was last drawn, -1 before its start
        internal int loops = 1, loop;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, unscaled, paused, killed, started;
        internal TweenCallback onComplete;

        protected Tween() { all.Add(this); }

        public float Duration() => duration;
        public void Pause() => paused = true;
        public void Play() => paused = false;

        /// <summary>
        /// includeDelay is ignored here; this stub has no delays.
        /// </summary>
        public void Restart(bool includeDelay = true)
        {
            elapsed = 0;
            loop = 0;
            position = -1;
            paused = false;
        }

        public void Kill(bool complete = false)
        {
            if (complete && loops >= 0 && !killed) Step(duration * loops - elapsed);
            killed = true;
        }

        internal virtual void Startup() { }
        internal abstract void Draw(float from, float to);

        internal void Step(float dt)
        {
            if (!started) { started = true; Startup(); }
            float end = loops < 0 ? float.PositiveInfinity : duration * loops;
            elapsed = Math.Min(elapsed + dt, end);
            for (; duration > 0 && elapsed >= (loop + 1) * duration && loop + 1 != loops; loop++)
            {
                Goto(duration);
                if (loopType == LoopType.Restart) position = -1;
            }
            Goto(elapsed - loop * duration);
            if (elapsed < end) return;
            killed = true;
            onComplete?.Invoke();
        }

        // time: seconds into the current loop
        internal void Goto(float time)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1) time = duration - time;
            float to = duration > 0 ? Eased(time / duration) * duration : 0;
            Draw(position, to);
            position = to;
        }

        float Eased(float t) => ease switch
        {
            Ease.Linear => t,
            Ease.InOutSine => (1 - Mathf.Cos(Mathf.PI * t)) / 2,
            Ease.InBack => t * t * (2.70158f * t - 1.70158f),
            _ => t * (2 - t),
        };
    }

    public class Tweener : Tween
    {
        readonly Func<Tweener, Action<float>> setup; // takes the start value, gives the setter for a fraction of the way
        Action<float> apply;

        internal Tweener(float duration, Func<Tweener, Action<float>> setup)
        {
            this.duration = duration;
            this.setup = setup;
        }

        internal override void Startup() => apply = setup(this);
        internal override void Draw(float from, float to) => apply(duration > 0 ? to / duration : 1);
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        float lastAt;

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t) => Insert(duration, t);
        public Sequence Join(Tween t) => Insert(lastAt, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            all.Remove(t);
            items.Add((atPosition, t, null));
            lastAt = atPosition;
            duration = Math.Max(duration, atPosition + t.duration);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add((duration, null, callback));
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        // Forward, items in order: a callback fires when passed; a tween is drawn when its span is reached,
        // and takes its start value the first time. Backward, the same in reverse.
        internal override void Draw(float from, float to)
        {
            bool forward = to >= from;
            foreach (var (at, tween, callback) in forward ? items : Enumerable.Reverse(items))
            {
                if (callback != null)
                {
                    if (forward ? from < at && at <= to : to <= at && at < from) callback();
                }
                else if (at <= Math.Max(from, to) && at + tween.duration >= Math.Min(from, to))
                {
                    if (!tween.started) { tween.started = true; tween.Startup(); }
                    tween.Goto(Math.Clamp(to - at, 0, tween.duration));
                }
            }
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// The body is empty: all three settings are ignored here, where DOTween applies recycling,
        /// safe mode and log level.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new Tweener(duration, t =>
            {
                float start = getter(), end = t.relative ? start + endValue : endValue;
                return k => setter(start + (end - start) * k);
            });

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            new Tweener(duration, t =>
            {
                Vector3 start = getter(), end = t.relative ? start + endValue : endValue;
                return k => setter(start + (end - start) * k);
            });

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            new Tweener(duration, t => k => setter(startValue + (endValue - startValue) * k));

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration) =>
            To(() => getter().a, a => { Color c = getter(); c.a = a; setter(c); }, endValue, duration);

        public static void PauseAll() => all.ForEach(t => t.Pause());
        public static void PlayAll() => all.ForEach(t => t.Play());

        static List<Tween> all => Tween.all;

        // Called by the engine's frame loop: each tween created before this frame advances.
        internal static void Step()
        {
            foreach (var t in all.ToList().Where(t => !t.killed && !t.paused))
                t.Step(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            all.RemoveAll(t => t.killed);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }
}
