// Stand-in for DOTween's easing (DG.Tweening.Ease): the standard Penner easing curves.
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }

    internal static class EaseCurves
    {
        const float Pi = MathF.PI, Back = 1.70158f, Back2 = Back * 1.525f, El = 2f * MathF.PI / 3f, El2 = 2f * MathF.PI / 4.5f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - MathF.Cos(t * Pi / 2f);
                case Ease.OutSine: return MathF.Sin(t * Pi / 2f);
                case Ease.InOutSine: return -(MathF.Cos(Pi * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - P(-2f * t + 2f, 2) / 2f;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - P(1f - t, 3);
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - P(-2f * t + 2f, 3) / 2f;
                case Ease.InQuart: return P(t, 4);
                case Ease.OutQuart: return 1f - P(1f - t, 4);
                case Ease.InOutQuart: return t < 0.5f ? 8f * P(t, 4) : 1f - P(-2f * t + 2f, 4) / 2f;
                case Ease.InQuint: return P(t, 5);
                case Ease.OutQuint: return 1f - P(1f - t, 5);
                case Ease.InOutQuint: return t < 0.5f ? 16f * P(t, 5) : 1f - P(-2f * t + 2f, 5) / 2f;
                case Ease.InExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * t - 10f);
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, -20f * t + 10f)) / 2f;
                case Ease.InCirc: return 1f - MathF.Sqrt(Math.Max(0f, 1f - t * t));
                case Ease.OutCirc: return MathF.Sqrt(Math.Max(0f, 1f - (t - 1f) * (t - 1f)));
                case Ease.InOutCirc:
                    return t < 0.5f ? (1f - MathF.Sqrt(Math.Max(0f, 1f - 4f * t * t))) / 2f
                                    : (MathF.Sqrt(Math.Max(0f, 1f - P(-2f * t + 2f, 2))) + 1f) / 2f;
                case Ease.InElastic: return t <= 0f || t >= 1f ? Clamp(t) : -MathF.Pow(2f, 10f * t - 10f) * MathF.Sin((t * 10f - 10.75f) * El);
                case Ease.OutElastic: return t <= 0f || t >= 1f ? Clamp(t) : MathF.Pow(2f, -10f * t) * MathF.Sin((t * 10f - 0.75f) * El) + 1f;
                case Ease.InOutElastic:
                    if (t <= 0f || t >= 1f) return Clamp(t);
                    return t < 0.5f ? -(MathF.Pow(2f, 20f * t - 10f) * MathF.Sin((20f * t - 11.125f) * El2)) / 2f
                                    : MathF.Pow(2f, -20f * t + 10f) * MathF.Sin((20f * t - 11.125f) * El2) / 2f + 1f;
                case Ease.InBack: return (Back + 1f) * t * t * t - Back * t * t;
                case Ease.OutBack: return 1f + (Back + 1f) * P(t - 1f, 3) + Back * P(t - 1f, 2);
                case Ease.InOutBack:
                    return t < 0.5f ? P(2f * t, 2) * ((Back2 + 1f) * 2f * t - Back2) / 2f
                                    : (P(2f * t - 2f, 2) * ((Back2 + 1f) * (t * 2f - 2f) + Back2) + 2f) / 2f;
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                default: return 1f - (1f - t) * (1f - t);
            }
        }

        static float Clamp(float t) => t <= 0f ? 0f : 1f;

        static float P(float v, int n)
        {
            float r = 1f;
            for (int i = 0; i < n; i++) r *= v;
            return r;
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
