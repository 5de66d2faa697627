// Stand-in for the tween plug-in (DG.Tweening): tweens that move, scale, rotate or resize their
// target over time on the engine's frames, with ease, speed-based duration, completion callbacks
// and DOKill. Written from the calls the game scripts make.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Start queues a tween, and each engine tween callback steps it: the first step takes the
    /// start value and, when speed-based, turns the speed into a duration; later steps apply eased
    /// progress until the tween ends and fires onComplete.
    /// </summary>
    public enum Ease { OutQuad, Linear }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        internal object target;
        internal float duration, elapsed;
        internal bool speedBased, started;
        internal Ease ease = Ease.OutQuad;
        internal Action<float> apply;
        internal Func<float> distance;
        internal Func<Action<float>> begin;
        internal Action onComplete;

        static Tween()
        {
            Engine.OnTween(dt =>
            {
                foreach (Tween t in running.ToArray())
                {
                    if (!running.Contains(t)) continue;
                    if (t.target is UnityEngine.Object o && o == null) { running.Remove(t); continue; }
                    t.Step(dt);
                }
            });
        }

        internal static Tweener Start(object target, float duration, Func<Action<float>> begin, Func<float> distance)
        {
            var t = new Tweener { target = target, duration = duration, begin = begin, distance = distance };
            running.Add(t);
            return t;
        }

        void Step(float dt)
        {
            if (!started)
            {
                started = true;
                apply = begin();
                if (speedBased) duration = duration > 0 ? distance() / duration : 0;
            }
            elapsed += dt;
            float k = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(ease == Ease.Linear ? k : k * (2 - k));
            if (k >= 1)
            {
                running.Remove(this);
                onComplete?.Invoke();
            }
        }

        internal static int Kill(object target)
        {
            return running.RemoveAll(t => t.target == target);
        }
    }

    public class Tweener : Tween
    {
        public Tweener SetEase(Ease e) { ease = e; return this; }
        public Tweener SetSpeedBased(bool value) { speedBased = value; return this; }
        public Tweener OnComplete(Action action) { onComplete = action; return this; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 to, float duration)
        {
            return Tween.Start(t, duration, () => { Vector3 from = t.position; return k => t.position = Vector3.Lerp(from, to, k); },
                () => Vector3.Distance(t.position, to));
        }

        public static Tweener DOLocalMoveX(this Transform t, float to, float duration)
        {
            return Tween.Start(t, duration, () => { float from = t.localPosition.x; return k => t.localPosition.x = from + (to - from) * k; },
                () => Math.Abs(to - t.localPosition.x));
        }

        public static Tweener DOLocalMoveY(this Transform t, float to, float duration)
        {
            return Tween.Start(t, duration, () => { float from = t.localPosition.y; return k => t.localPosition.y = from + (to - from) * k; },
                () => Math.Abs(to - t.localPosition.y));
        }

        public static Tweener DOScale(this Transform t, Vector3 to, float duration)
        {
            return Tween.Start(t, duration, () => { Vector3 from = t.localScale; return k => t.localScale = Vector3.Lerp(from, to, k); },
                () => Vector3.Distance(t.localScale, to));
        }

        public static Tweener DORotate(this Transform t, Vector3 to, float duration)
        {
            return Tween.Start(t, duration, () =>
            {
                Vector3 from = t.eulerAngles;
                return k => t.eulerAngles = from + (to - from) * k;
            }, () => Vector3.Distance(t.eulerAngles, to));
        }

        public static Tweener DOOrthoSize(this Camera c, float to, float duration)
        {
            return Tween.Start(c, duration, () => { float from = c.orthographicSize; return k => c.orthographicSize = from + (to - from) * k; },
                () => Math.Abs(to - c.orthographicSize));
        }

        /// <summary>Stops every tween on this target where it stands; returns how many.</summary>
        public static int DOKill(this Component c) { return Tween.Kill(c); }
    }

    /// <summary>A tween set up on an object in the editor; the host sets what it does.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1;
        public Action onComplete;

        public void DORestart()
        {
            Tween.Kill(this);
            // Nothing is animated here: the tween only waits out duration and then raises
            // onComplete, while the plug-in's component replays the animation configured on it.
            Tweener t = Tween.Start(this, duration, () => k => { }, () => 0);
            t.OnComplete(() => onComplete?.Invoke());
        }
    }
}
