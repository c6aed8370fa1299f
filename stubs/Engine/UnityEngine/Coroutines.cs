// Stand-in for Unity's coroutine types: Coroutine, the yield instructions and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // Yielded as a nested IEnumerator: it is asked again every frame while keepWaiting holds.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        volatile bool m_Done;

        public bool isDone { get { return m_Done; } }

        // Called from any thread; callers waiting on the operation see it at their next frame.
        internal void SetDone() { m_Done = true; }
    }

    // A running coroutine: a stack of enumerators (nested IEnumerators run inside their caller) and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Wait;
        int m_ResumeFrame;
        float m_ResumeTime;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            m_Stack.Push(routine);
        }

        internal void Stop() { done = true; }

        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            if (m_Wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount < m_ResumeFrame) return false;
            if (m_Wait is WaitForSeconds) return Time.time >= m_ResumeTime;
            if (m_Wait is Coroutine c) return c.done;
            if (m_Wait is AsyncOperation op) return op.isDone;
            return true;
        }

        internal void Step()
        {
            while (!done)
            {
                if (owner == null || !owner.gameObject.activeInHierarchy)
                {
                    done = true;
                    return;
                }
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Wait = y;
                m_ResumeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds w) m_ResumeTime = Time.time + w.m_Seconds;
                return;
            }
        }
    }
}
