// Stand-in for the Unity engine: MonoBehaviour (script components with Unity's message methods), coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Activated()
        {
            if (!awoken) { awoken = true; EngineHost.Call(this, "Awake", null); }
            if (enabled && go.activeInHierarchy) EngineHost.Call(this, "OnEnable", null);
        }
        internal override void Deactivated()
        {
            if (awoken && enabled) EngineHost.Call(this, "OnDisable", null);
            StopAllCoroutines();
        }
        internal override void EnabledChanged(bool value)
        {
            if (!awoken) { Activated(); return; }
            EngineHost.Call(this, value ? "OnEnable" : "OnDisable", null);
        }
        internal override void Kill()
        {
            if (destroyed) return;
            StopAllCoroutines();
            CancelInvoke();
            if (awoken) EngineHost.Call(this, "OnDestroy", null);
            destroyed = true;
            EngineHost.behaviours.Remove(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = EngineHost.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Begin((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
        }
        Coroutine Begin(IEnumerator routine, string methodName)
        {
            // A null routine gives null in this stub, unlike Unity, which throws a
            // NullReferenceException.
            if (routine == null) return null;
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this, method = methodName };
            co.stack.Push(routine);
            EngineHost.coroutines.Add(co);
            co.Step();
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.done = true; }
        public void StopCoroutine(string methodName) { foreach (Coroutine c in EngineHost.coroutines) if (c.owner == this && c.method == methodName) c.done = true; }
        public void StopAllCoroutines() { foreach (Coroutine c in EngineHost.coroutines) if (c.owner == this) c.done = true; }

        public void Invoke(string methodName, float time) { EngineHost.invokes.Add(new EngineHost.Timer { owner = this, method = methodName, at = Time.time + time, rate = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Timer { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        }
        public void CancelInvoke() { EngineHost.invokes.RemoveAll(t => t.owner == this); }
        public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(t => t.owner == this && t.method == methodName); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested) and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int frame;
        internal bool done;

        internal bool Ready()
        {
            if (frame >= Time.frameCount) return false;
            if (wait is WaitForSeconds) return Time.time >= resumeAt;
            if (wait is Coroutine c) return c.done;
            if (wait is WWW w) return w.isDone;
            return true;
        }

        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { EngineHost.Report(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                wait = y;
                frame = Time.frameCount;
                if (y is WaitForSeconds s) resumeAt = Time.time + s.seconds;
                return;
            }
        }
    }
}
