// Stand-in for the DOTween library (namespace DG.Tweening): moves of a Transform's local position over time and
// sequences of them, run in the engine's frame loop. A tween starts on its own unless a sequence takes it.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal Ease ease = Ease.Linear;
        bool begun;

        // Runs dt seconds; returns the time left over once finished, or -1 while running.
        internal virtual float Step(float dt)
        {
            if (!begun) { begun = true; Begin(); }
            elapsed += dt;
            if (!Apply(duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1)) return 0;
            return elapsed >= duration ? elapsed - duration : -1;
        }

        internal virtual void Begin() { }
        internal virtual bool Apply(float t) { return true; }
    }

    // Moves a Transform's local position (or only its y) from where it is when it starts to the end value.
    public class Tweener : Tween
    {
        readonly Transform target;
        readonly Vector3 end;
        readonly bool onlyY;
        Vector3 start;

        internal Tweener(Transform target, Vector3 end, float duration, bool onlyY)
        {
            this.target = target;
            this.end = end;
            this.duration = duration;
            this.onlyY = onlyY;
            DOTween.Start(this);
        }

        internal override void Begin() { if (target != null) start = target.localPosition; }

        internal override bool Apply(float t)
        {
            if (target == null) return false;
            Vector3 p = start + ((onlyY ? new Vector3(start.x, end.y, start.z) : end) - start) * t;
            target.localPosition = p;
            return true;
        }
    }

    // Tweens played one after another.
    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        int index;

        public Sequence Append(Tween t)
        {
            DOTween.running.Remove(t);
            items.Add(t);
            duration += t.duration;
            return this;
        }

        public Sequence Play() { return this; }

        internal override float Step(float dt)
        {
            while (index < items.Count)
            {
                dt = items[index].Step(dt);
                if (dt < 0) return -1;
                index++;
            }
            return dt;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        static GameObject runner;

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Start(s);
            return s;
        }

        internal static void Start(Tween t)
        {
            if (runner == null)
            {
                runner = new GameObject("[DOTween]");
                runner.AddComponent<DOTweenRunner>();
                Object.DontDestroyOnLoad(runner);
            }
            running.Add(t);
        }
    }

    public class DOTweenRunner : MonoBehaviour
    {
        void Update()
        {
            foreach (Tween t in DOTween.running.ToArray())
                if (t.Step(Time.deltaTime) >= 0) DOTween.running.Remove(t);
        }
    }

    public static class TweenExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) { return new Tweener(target, endValue, duration, false); }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) { return new Tweener(target, new Vector3(0, endValue, 0), duration, true); }
    }
}
