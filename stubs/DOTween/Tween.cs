// Stand-in for DOTween's tween types (DG.Tweening Tween/Tweener/Sequence): tweens that really play over the frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// These enums hold only some of the library's values; the library also has
    /// LoopType.Incremental, more rotate modes, and UpdateType.Late and Fixed.
    /// </summary>
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }
    public enum PathType { Linear, CatmullRom }
    public enum UpdateType { Normal, Manual }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        public TweenCallback onUpdate;
        internal TweenCallback onFinish;
        internal object id;
        internal object target;
        internal Ease ease = Ease.OutQuad;
        internal float delay, duration, delayElapsed, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool independentUpdate, active = true, started, completed;
        internal UpdateType updateType;
        internal Sequence parent;

        internal float FullLength => duration <= 0f ? 0f : loops < 0 ? float.PositiveInfinity : duration * loops;
        internal float NestedLength => delay + FullLength;

        internal virtual void Startup() { }
        internal abstract void Apply(float t, int loop);
        internal virtual bool TargetAlive() => !(target is UnityEngine.Object o) || o;

        internal void Goto(float pos)
        {
            if (!started) { started = true; Startup(); }
            position = pos;
            int loop;
            float t;
            if (pos >= FullLength) { loop = loops < 0 ? 0 : loops - 1; t = 1f; }
            else { loop = (int)(pos / duration); t = (pos - loop * duration) / duration; }
            if (loopType == LoopType.Yoyo && (loop & 1) == 1) t = 1f - t;
            Apply(t, loop);
            onUpdate?.Invoke();
        }

        internal void Advance(float dt)
        {
            try
            {
                if (!TargetAlive()) { Remove(); return; }
                if (delayElapsed < delay)
                {
                    delayElapsed += dt;
                    if (delayElapsed < delay) return;
                    dt = delayElapsed - delay;
                }
                Goto(position + dt);
                if (active && position >= FullLength) Finish();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Remove();
            }
        }

        internal void Finish()
        {
            completed = true;
            Remove();
            onFinish?.Invoke();
            onComplete?.Invoke();
        }

        internal void Remove()
        {
            active = false;
            TweenManager.Remove(this);
        }

        internal void CompleteNow()
        {
            try
            {
                if (!TargetAlive()) { Remove(); return; }
                if (loops < 0) loops = duration <= 0f ? 1 : (int)(position / duration) + 1;
                Goto(FullLength);
                if (active) Finish();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Remove();
            }
        }

        public void Kill(bool complete = false)
        {
            if (!active || parent != null) return;
            if (complete) CompleteNow();
            else Remove();
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> setter;

        internal Tweener(object target, float duration, Action startup, Action<float> setter)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.setter = setter;
            TweenManager.Add(this);
        }

        internal override void Startup() => startup?.Invoke();

        internal override void Apply(float t, int loop)
        {
            float e = EaseCurves.Evaluate(ease, t);
            setter?.Invoke(e);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float start, Tween tween)> children = new List<(float, Tween)>();
        float lastStart;

        internal Sequence()
        {
            ease = Ease.Linear;
            TweenManager.Add(this);
        }

        public Sequence Append(Tween t) => Insert(duration, t);
        public Sequence Join(Tween t) => Insert(lastStart, t);

        Sequence Insert(float at, Tween t)
        {
            if (t == null || t == this || t.parent != null || !t.active) return this;
            TweenManager.Remove(t);
            t.parent = this;
            if (t.loops < 0) t.loops = 1;
            children.Add((at, t));
            lastStart = at;
            duration = Math.Max(duration, at + t.NestedLength);
            return this;
        }

        internal override bool TargetAlive()
        {
            if (!base.TargetAlive()) return false;
            foreach (var c in children)
                if (!c.tween.completed && !c.tween.TargetAlive()) return false;
            return true;
        }

        internal override void Apply(float t, int loop)
        {
            float time = EaseCurves.Evaluate(ease, t) * duration;
            for (int i = children.Count - 1; i >= 0; i--)
            {
                var (start, tw) = children[i];
                if (time < start + tw.delay && tw.started && (tw.position > 0f || tw.completed))
                {
                    tw.Goto(0f);
                    tw.completed = false;
                }
            }
            foreach (var (start, tw) in children)
            {
                float local = time - start - tw.delay;
                if (local < 0f) continue;
                float len = tw.FullLength;
                if (local >= len)
                {
                    if (tw.completed) continue;
                    tw.Goto(len);
                    tw.completed = true;
                    tw.onFinish?.Invoke();
                    tw.onComplete?.Invoke();
                }
                else
                {
                    tw.completed = false;
                    tw.Goto(local);
                }
            }
        }
    }

    internal sealed class DOTweenUpdater : MonoBehaviour
    {
        void Update() => TweenManager.Tick();
    }

    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenUpdater updater;

        internal static void Add(Tween t)
        {
            DropIfUpdaterDestroyed();
            if (!updater)
            {
                var go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideAndDontSave;
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenUpdater>();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        internal static void DropIfUpdaterDestroyed()
        {
            if (!ReferenceEquals(updater, null) && !updater)
            {
                updater = null;
                foreach (var t in tweens) t.active = false;
                tweens.Clear();
            }
        }

        internal static List<Tween> Snapshot()
        {
            DropIfUpdaterDestroyed();
            return new List<Tween>(tweens);
        }

        internal static void Tick()
        {
            foreach (var t in Snapshot())
            {
                if (!t.active || t.updateType == UpdateType.Manual) continue;
                t.Advance(t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }
    }
}
