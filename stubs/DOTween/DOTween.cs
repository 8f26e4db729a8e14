// Stand-in for DOTween (namespace DG.Tweening): the shortcuts and settings that the game's scripts
// call, tweening for real on the engine's scaled time from a component kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd }

    /// <summary>
    /// Starts on the next tick, takes its start value when its delay is over, moves to the end
    /// value over its duration and sets it exactly at the end.
    /// </summary>
    public class Tween
    {
        static readonly List<Tween> active = new List<Tween>(), added = new List<Tween>();
        static Runner runner;

        readonly Object target;
        readonly float duration;
        readonly Action begin;
        readonly Action<float> apply;
        float delay, elapsed;
        int loops = 1, loopsLeft = 1;
        bool started, paused;
        TweenCallback onComplete;

        internal Tween(Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                runner = go.AddComponent<Runner>();
                Object.DontDestroyOnLoad(go);
            }
            added.Add(this);
        }

        public Tween SetDelay(float seconds)
        {
            delay = seconds;
            return this;
        }

        /// <summary>-1 restarts forever.</summary>
        public Tween SetLoops(int count)
        {
            loops = loopsLeft = count;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>False when the tween is over or its target was destroyed.</summary>
        bool Tick(float dt)
        {
            if (target == null) return false;
            if (paused) return true;
            elapsed += dt;
            if (elapsed < delay) return true;
            if (!started)
            {
                started = true;
                begin();
            }
            float t = elapsed - delay;
            if (t < duration)
            {
                // Progress moves linearly, while DOTween by default eases with OutQuad.
                apply(t / duration);
                return true;
            }
            apply(1);
            if (loops < 0 || --loopsLeft > 0)
            {
                elapsed = delay + (duration > 0 ? t - duration : 0);
                apply((elapsed - delay) / Math.Max(duration, float.Epsilon));
                return true;
            }
            onComplete?.Invoke();
            return false;
        }

        internal static void ForTarget(Object target, Action<Tween> act)
        {
            foreach (Tween t in active) if (ReferenceEquals(t.target, target)) act(t);
            foreach (Tween t in added) if (ReferenceEquals(t.target, target)) act(t);
        }

        internal void Pause() => paused = true;

        internal void Restart(bool includeDelay)
        {
            paused = false;
            loopsLeft = loops;
            elapsed = includeDelay ? 0 : delay;
            if (started) apply(0);
        }

        class Runner : MonoBehaviour
        {
            /// <summary>
            /// Tweens advance in LateUpdate here, while DOTween's default update runs them in
            /// Update.
            /// </summary>
            void LateUpdate()
            {
                // A callback may pause or restart tweens, so the list is read from a copy.
                foreach (Tween t in active.ToArray())
                    if (!t.Tick(Time.deltaTime)) active.Remove(t);
                active.AddRange(added);
                added.Clear();
            }
        }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float f) => f >= 1 ? b : a + (b - a) * f;

        static Vector3 Lerp(Vector3 a, Vector3 b, float f) => f >= 1 ? b : a + (b - a) * f;

        static Color Lerp(Color a, Color b, float f) =>
            f >= 1 ? b : new Color(Lerp(a.r, b.r, f), Lerp(a.g, b.g, f), Lerp(a.b, b.b, f), Lerp(a.a, b.a, f));

        /// <summary>Each jump rises power above the straight line and comes back down.</summary>
        static Vector3 Jump(Vector3 a, Vector3 b, float power, int jumps, float f)
        {
            Vector3 p = Lerp(a, b, f);
            float x = f * jumps % 1;
            if (f < 1) p.y += power * 4 * x * (1 - x);
            return p;
        }

        public static Tween DOMove(this Transform t, Vector3 end, float duration)
        {
            Vector3 from = default;
            return new Tween(t, duration, () => from = t.position, f => t.position = Lerp(from, end, f));
        }

        public static Tween DOMoveX(this Transform t, float end, float duration)
        {
            float from = 0;
            return new Tween(t, duration, () => from = t.position.x, f =>
            {
                Vector3 p = t.position;
                p.x = Lerp(from, end, f);
                t.position = p;
            });
        }

        /// <summary>
        /// The snapping argument is ignored here. In DOTween, true rounds the moved values to whole
        /// numbers.
        /// </summary>
        public static Tween DOLocalMove(this Transform t, Vector3 end, float duration, bool snapping = false)
        {
            Vector3 from = default;
            return new Tween(t, duration, () => from = t.localPosition, f => t.localPosition = Lerp(from, end, f));
        }

        public static Tween DOScale(this Transform t, float end, float duration) => t.DOScale(new Vector3(end, end, end), duration);

        public static Tween DOScale(this Transform t, Vector3 end, float duration)
        {
            Vector3 from = default;
            return new Tween(t, duration, () => from = t.localScale, f => t.localScale = Lerp(from, end, f));
        }

        /// <summary>Fast takes the shorter way round, FastBeyond360 the given angles, WorldAxisAdd adds them.</summary>
        public static Tween DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = default, to = end;
            return new Tween(t, duration, () =>
            {
                from = t.rotation.eulerAngles;
                if (mode == RotateMode.WorldAxisAdd) to = from + end;
                if (mode == RotateMode.Fast)
                    to = from + new Vector3(Shorter(end.x - from.x), Shorter(end.y - from.y), Shorter(end.z - from.z));
            }, f => t.rotation = Quaternion.Euler(Lerp(from, to, f)));
        }

        static float Shorter(float d) => ((d % 360) + 540) % 360 - 180;

        public static Tween DOJump(this Transform t, Vector3 end, float power, int jumps, float duration)
        {
            Vector3 from = default;
            return new Tween(t, duration, () => from = t.position, f => t.position = Jump(from, end, power, jumps, f));
        }

        public static Tween DOLocalJump(this Transform t, Vector3 end, float power, int jumps, float duration)
        {
            Vector3 from = default;
            return new Tween(t, duration, () => from = t.localPosition, f => t.localPosition = Jump(from, end, power, jumps, f));
        }

        public static Tween DOColor(this Image image, Color end, float duration)
        {
            Color from = default;
            return new Tween(image, duration, () => from = image.color, f => image.color = Lerp(from, end, f));
        }

        public static Tween DOColor(this SpriteRenderer renderer, Color end, float duration)
        {
            Color from = default;
            return new Tween(renderer, duration, () => from = renderer.color, f => renderer.color = Lerp(from, end, f));
        }

        public static Tween DOOrthoSize(this Camera camera, float end, float duration)
        {
            float from = 0;
            return new Tween(camera, duration, () => from = camera.orthographicSize, f => camera.orthographicSize = Lerp(from, end, f));
        }

        /// <summary>Pauses every tween of the target.</summary>
        public static void DOPause(this Component target) => Tween.ForTarget(target, t => t.Pause());

        /// <summary>Plays every tween of the target again from its start.</summary>
        public static void DORestart(this Component target, bool includeDelay = false) => Tween.ForTarget(target, t => t.Restart(includeDelay));
    }
}
