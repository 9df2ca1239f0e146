// Stand-in for DOTween's entry points and chain settings (DOTween, DOVirtual, TweenSettingsExtensions).
using System;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        /// <summary>
        /// Only the float overload exists here, unlike the library, whose To also tweens other
        /// value types such as Vector3 and Color.
        /// </summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(null, duration, () => start = getter(), p => setter(p == 1f ? endValue : start + (endValue - start) * p));
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            if (targetOrId == null) return 0;
            foreach (var t in TweenManager.Snapshot())
            {
                if (!t.active || !(Equals(targetOrId, t.id) || Equals(targetOrId, t.target))) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return new Tweener(null, delay, null, null) { onFinish = callback, ease = Ease.Linear, independentUpdate = ignoreTimeScale };
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween
        {
            t.updateType = updateType;
            t.independentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops < 0 ? (t.parent != null ? 1 : -1) : Math.Max(1, loops);
            t.loopType = loopType;
            return t;
        }
    }
}
