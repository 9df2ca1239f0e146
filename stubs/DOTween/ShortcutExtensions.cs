// Stand-in for DOTween's Transform shortcuts (DG.Tweening.ShortcutExtensions): move, scale, jump, rotate, path and shake tweens.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly System.Random random = new System.Random();

        static Vector3 Lerp(Vector3 a, Vector3 b, float p) => p == 1f ? b : Vector3.LerpUnclamped(a, b, p);

        static Tweener To(Transform t, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3 start = default;
            return new Tweener(t, duration, () => start = get(), p => set(Lerp(start, end, p)));
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
            To(t, () => t.position, v => t.position = v, endValue, duration);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            To(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(t, duration, () => start = t.localPosition.x, p =>
            {
                var v = t.localPosition;
                v.x = p == 1f ? endValue : start + (endValue - start) * p;
                t.localPosition = v;
            });
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            To(t, () => t.localScale, v => t.localScale = v, endValue, duration);

        public static Tweener DOScale(this Transform t, float endValue, float duration) =>
            t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Sequence DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            if (numJumps < 1) numJumps = 1;
            Vector3 start = default;
            var hop = new Tweener(t, duration, () => start = t.position, p =>
            {
                var v = Lerp(start, endValue, p);
                float f = Mathf.Clamp01(p) * numJumps;
                f -= (float)Math.Floor(f);
                if (p < 1f) v.y += jumpPower * 4f * f * (1f - f);
                t.position = v;
            }).SetEase(Ease.Linear);
            var s = DOTween.Sequence().Append(hop).SetEase(Ease.OutQuad);
            s.target = t;
            return s;
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.FastBeyond360)
                return To(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);
            Quaternion start = default, end = Quaternion.Euler(endValue);
            return new Tweener(t, duration, () => start = t.rotation, p =>
            {
                t.rotation = p == 1f ? end : Quaternion.SlerpUnclamped(start, end, p);
            });
        }

        /// <summary>
        /// pathType is ignored here and the path always follows a Catmull-Rom curve through the
        /// points, unlike the library, which moves in straight segments for PathType.Linear.
        /// </summary>
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear)
        {
            var pts = new List<Vector3>();
            var us = new List<float>();
            var lens = new List<float>();
            Vector3 Eval(float u)
            {
                int n = pts.Count - 1;
                if (n <= 0) return pts[0];
                int i = Math.Min((int)u, n - 1);
                float k = u - i;
                Vector3 p1 = pts[i], p2 = pts[i + 1];
                Vector3 p0 = i > 0 ? pts[i - 1] : 2f * p1 - p2, p3 = i + 2 <= n ? pts[i + 2] : 2f * p2 - p1;
                return 0.5f * (2f * p1 + (p2 - p0) * k + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (k * k) + (3f * p1 - p0 - 3f * p2 + p3) * (k * k * k));
            }
            void Build()
            {
                pts.Clear(); us.Clear(); lens.Clear();
                pts.Add(t.position);
                if (path != null) pts.AddRange(path);
                int steps = 20;
                Vector3 prev = pts[0];
                float total = 0f;
                us.Add(0f); lens.Add(0f);
                for (int i = 1; i <= (pts.Count - 1) * steps; i++)
                {
                    float u = (float)i / steps;
                    var v = Eval(u);
                    total += Vector3.Distance(prev, v);
                    prev = v;
                    us.Add(u); lens.Add(total);
                }
            }
            return new Tweener(t, duration, Build, p =>
            {
                float total = lens[lens.Count - 1];
                if (p >= 1f || total <= 0f) { t.position = p >= 1f ? pts[pts.Count - 1] : pts[0]; return; }
                float d = Math.Max(0f, p) * total;
                int j = lens.BinarySearch(d);
                if (j < 0) j = ~j;
                j = Math.Clamp(j, 1, lens.Count - 1);
                float seg = lens[j] - lens[j - 1];
                float u = us[j - 1] + (us[j] - us[j - 1]) * (seg > 0f ? (d - lens[j - 1]) / seg : 0f);
                t.position = Eval(u);
            });
        }

        public static Tweener DOShakeScale(this Transform t, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Vector3 start = default;
            Vector3[] offsets = null;
            return new Tweener(t, duration, () =>
            {
                start = t.localScale;
                int n = Math.Max(2, (int)(vibrato * duration));
                offsets = new Vector3[n + 1];
                var dir = RandomUnit();
                for (int i = 1; i < n; i++)
                {
                    if (i > 1) dir = (Quaternion.AngleAxis((float)(random.NextDouble() * 2 - 1) * randomness, RandomUnit()) * -dir).normalized;
                    offsets[i] = dir * (strength * (fadeOut ? 1f - (float)i / n : 1f));
                }
            }, p =>
            {
                float x = Mathf.Clamp01(p) * (offsets.Length - 1);
                int i = Math.Min((int)x, offsets.Length - 2);
                t.localScale = p >= 1f ? start : start + Vector3.LerpUnclamped(offsets[i], offsets[i + 1], x - i);
            });
        }

        static Vector3 RandomUnit()
        {
            var v = new Vector3((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1);
            return v.sqrMagnitude < 1e-6f ? Vector3.up : v.normalized;
        }
    }
}
