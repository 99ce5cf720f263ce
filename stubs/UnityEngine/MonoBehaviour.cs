// Engine stand-in: not Unity. Scripts, coroutines and Invoke, stepped by StandIn.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)StandIn.Invoke(this, methodName), methodName);
        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            var co = new Coroutine { owner = this, root = routine, methodName = methodName };
            co.stack.Push(routine);
            StandIn.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(string methodName) { foreach (var c in Mine()) if (c.methodName == methodName) c.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Mine()) if (c.root == routine) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.done = true; }
        public void StopAllCoroutines() { foreach (var c in Mine()) c.done = true; }
        IEnumerable<Coroutine> Mine() => StandIn.coroutines.Where(c => c.owner == this).ToList();

        public void Invoke(string methodName, float time) => StandIn.invokes.Add((this, methodName, StandIn.now + time));
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitOn;
        double resumeAt;
        int steppedFrame;

        internal bool Ready()
        {
            if (done || Time.frameCount <= steppedFrame) return false;
            switch (waitOn)
            {
                case AsyncOperation op: return op.isDone;
                case Coroutine co: return co.done;
                default: return StandIn.now >= resumeAt - 1e-9;
            }
        }

        internal void Step()
        {
            steppedFrame = Time.frameCount;
            while (!done)
            {
                bool moved;
                try { moved = stack.Peek().MoveNext(); }
                catch (Exception e) { StandIn.Report(e); done = true; return; }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = stack.Peek().Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitOn = y;
                resumeAt = y is WaitForSeconds w ? StandIn.now + w.seconds : 0;
                return;
            }
        }
    }
}
