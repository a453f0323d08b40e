// Stand-in for DOTween (DG.Tweening): To eases a value to its end over the duration after the delay,
// then calls OnComplete; Shake gives random offsets that fade over the duration, then goes back to the
// start. Both run on the engine stand-in's frame loop.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
    public delegate void TweenCallback();

    public enum Ease { Linear, InExpo }

    public class Tweener
    {
        internal float delay, elapsed;
        internal Ease ease;
        internal TweenCallback onComplete;
        internal object id;

        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener SetId(object id) { this.id = id; return this; }
        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
    }

    public static class DOTween
    {
        static readonly System.Random random = new System.Random();

        /// <summary>Starts from the value the getter gives once the delay is over.</summary>
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            var tween = new Tweener();
            Vector3? start = null;
            return Run(tween, duration, p =>
            {
                start ??= getter();
                float eased = tween.ease == Ease.InExpo && p < 1 ? (p == 0 ? 0 : (float)Math.Pow(2, 10 * (p - 1))) : p;
                setter(start.Value + (endValue - start.Value) * eased);
            });
        }

        public static Tweener Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength, int vibrato, float randomness, bool ignoreZAxis)
        {
            Vector3 start = getter();
            return Run(new Tweener(), duration, p =>
            {
                float Offset() => (float)(random.NextDouble() * 2 - 1) * strength * (1 - p);
                setter(start + new Vector3(Offset(), Offset(), ignoreZAxis ? 0 : Offset()));
            });
        }

        static Tweener Run(Tweener tween, float duration, Action<float> apply)
        {
            Engine.pending.Add(() =>
            {
                tween.elapsed += Time.deltaTime;
                if (tween.elapsed < tween.delay)
                    return true;
                float p = Math.Min(1, (tween.elapsed - tween.delay) / duration);
                apply(p);
                if (p < 1)
                    return true;
                tween.onComplete?.Invoke();
                return false;
            });
            return tween;
        }
    }
}
