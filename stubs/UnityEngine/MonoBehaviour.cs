// Stand-in for the Unity engine (not Unity's code): MonoBehaviour with coroutines and Invoke,
// and the yield instructions the game's scripts use. Host.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each behaviour's coroutines and pending invokes in lists that Host.cs reads. Starting
    /// a coroutine runs it at once up to its first yield. After that, Coroutine.Advance runs the
    /// top of a stack of nested enumerators and turns what was yielded into a ready test or a
    /// fixed-step or end-of-frame flag. A coroutine stops when the stack empties, when a step
    /// throws, or when it is stopped.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Host.PendingInvoke> invokes = new List<Host.PendingInvoke>();

        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Host.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var args = m.GetParameters().Length == 0 ? null : new[] { value };
            return Begin((IEnumerator)m.Invoke(this, args), methodName);
        }

        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, methodName);
            coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var co in coroutines.Where(c => c.methodName == methodName).ToList()) co.Stop();
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in coroutines.Where(c => c.root == routine).ToList()) co.Stop();
        }
        public void StopCoroutine(Coroutine routine) => routine?.Stop();
        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToList()) co.Stop();
        }

        public void Invoke(string methodName, float time) => invokes.Add(new Host.PendingInvoke(methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add(new Host.PendingInvoke(methodName, Time.time + time, repeatRate));
        public void CancelInvoke() => invokes.Clear();
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.unscaledTime + time; }
        public override bool keepWaiting => Time.unscaledTime < until;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        Func<bool> ready;
        internal bool endOfFrame, fixedStep;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; root = routine; this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready => !done && (ready == null || ready());

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        // Runs the routine up to its next yield and records what it waits for.
        internal void Advance()
        {
            ready = null; endOfFrame = fixedStep = false;
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object y = top.Current;
                int frame = Time.frameCount;
                switch (y)
                {
                    case null:
                        ready = () => Time.frameCount > frame; return;
                    case WaitForFixedUpdate _:
                        fixedStep = true; return;
                    case WaitForEndOfFrame _:
                        endOfFrame = true; ready = () => true; return;
                    case WaitForSeconds w:
                        float until = Time.time + w.seconds;
                        ready = () => Time.frameCount > frame && Time.time >= until; return;
                    case Coroutine c:
                        ready = () => c.done; return;
                    case AsyncOperation op:
                        ready = () => op.isDone; return;
                    case CustomYieldInstruction cy:
                        ready = () => Time.frameCount > frame && !cy.keepWaiting; return;
                    case IEnumerator nested:
                        stack.Push(nested); continue;
                    default:
                        ready = () => Time.frameCount > frame; return;
                }
            }
        }
    }
}
