// Stand-in for DOTween (DG.Tweening): tweens, eases, loops and the per-frame tween engine, written for this project.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only these seven eases, unlike DOTween, which defines many more. Eases.Get
    /// gives OutQuad through its default case and has its own case for each of the others.
    /// </summary>
    public enum Ease { Linear, OutQuad, InOutQuad, InOutCubic, OutSine, InBack, OutBounce }

    public enum LoopType { Restart, Yoyo }

    public enum ShakeRandomnessMode { Full }

    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal UnityEngine.Object target;
        internal object id;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Func<float, float> ease = Eases.OutQuad;
        internal bool playing = true, killed;
        internal Func<Action<float>> startup;
        Action<float> apply;

        public void Kill() { killed = true; }

        internal void Advance(float dt)
        {
            if (target == null) { killed = true; return; }
            if (apply == null) apply = startup();
            elapsed += dt;
            bool done = duration <= 0 || (loops >= 0 && elapsed >= duration * loops);
            int loop;
            float t;
            if (done) { loop = Math.Max(loops, 1) - 1; t = 1; }
            else { loop = (int)(elapsed / duration); t = elapsed / duration - loop; }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            apply(ease(t));
            if (!done) return;
            killed = true;
            try { onComplete?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public sealed class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = Eases.Get(ease);
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }
    }

    internal static class Eases
    {
        internal static float OutQuad(float t) => t * (2 - t);

        internal static Func<float, float> Get(Ease e)
        {
            switch (e)
            {
                case Ease.Linear: return t => t;
                case Ease.InOutQuad: return t => t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
                case Ease.InOutCubic: return t => t < 0.5f ? 4 * t * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) * (2 - 2 * t) / 2;
                case Ease.OutSine: return t => (float)Math.Sin(t * Math.PI / 2);
                case Ease.InBack: return t => 2.70158f * t * t * t - 1.70158f * t * t;
                case Ease.OutBounce: return OutBounce;
                default: return OutQuad;
            }
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }

    // Advances every live tween once per frame by Time.deltaTime.
    internal static class TweenEngine
    {
        static readonly List<Tween> live = new List<Tween>();
        static bool hooked;

        internal static T Add<T>(T t) where T : Tween
        {
            if (!hooked) { hooked = true; EngineLoop.FrameUpdate += Step; }
            live.Add(t);
            return t;
        }

        internal static int Pause(UnityEngine.Object target)
        {
            int n = 0;
            foreach (var t in live)
                if (!t.killed && t.playing && ReferenceEquals(t.target, target)) { t.playing = false; n++; }
            return n;
        }

        internal static void Kill(UnityEngine.Object target, object id)
        {
            foreach (var t in live)
                if (ReferenceEquals(t.target, target) && Equals(t.id, id)) t.killed = true;
        }

        static void Step()
        {
            float dt = Time.deltaTime;
            foreach (var t in live.ToArray())
                if (!t.killed && t.playing) t.Advance(dt);
            live.RemoveAll(t => t.killed);
        }
    }
}
