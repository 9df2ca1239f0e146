// Stand-in for DOTween's easing (DG.Tweening.Ease): the standard Penner easing curves.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// Only five of the library's many Ease values exist here, so other easings cannot be chosen.
    /// </summary>
    public enum Ease
    {
        Linear, OutSine, OutQuad, InCirc, OutBack
    }

    internal static class EaseCurves
    {
        const float Pi = MathF.PI, Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutSine: return MathF.Sin(t * Pi / 2f);
                case Ease.InCirc: return 1f - MathF.Sqrt(Math.Max(0f, 1f - t * t));
                case Ease.OutBack: return 1f + (Back + 1f) * P(t - 1f, 3) + Back * P(t - 1f, 2);
                default: return 1f - (1f - t) * (1f - t);
            }
        }

        static float P(float v, int n)
        {
            float r = 1f;
            for (int i = 0; i < n; i++) r *= v;
            return r;
        }
    }
}
