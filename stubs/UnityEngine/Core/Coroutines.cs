// Stand-in for Unity's coroutine scheduler and yield instructions: UnityEngine.Coroutine, YieldInstruction, WaitForSeconds
// (scaled time), WaitForEndOfFrame, WaitForFixedUpdate, CustomYieldInstruction, AsyncOperation; nested IEnumerators are awaited.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal int readyFrame;
        internal double resumeAt;
        internal object waitFor;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// The scheduler has no case for this yield, so the coroutine resumes on the next frame. Unity
    /// resumes it after the next FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> completedHandlers;
        internal bool isDoneField;
        internal float progressField;
        public bool isDone { get { return isDoneField; } }
        public float progress { get { return progressField; } }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (isDoneField) value(this); else completedHandlers += value; }
            remove { completedHandlers -= value; }
        }
        internal AsyncOperation() { }

        // Called once per frame on the frame thread until it returns true.
        internal virtual bool Poll() { return true; }
        internal void Complete()
        {
            progressField = 1;
            isDoneField = true;
            var h = completedHandlers;
            completedHandlers = null;
            try { h?.Invoke(this); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}

namespace UnityStandIn
{
    using UnityEngine;

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();

        internal static void Reset() { running.Clear(); operations.Clear(); }

        internal static void Track(AsyncOperation op) { operations.Add(op); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.destroyed || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            c.stack.Push(routine);
            running.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var c in running) if (c.owner == (object)owner && c.routine == routine) c.done = true;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var c in running) if (c.owner == (object)owner) c.done = true;
        }

        // Runs the coroutine until it yields something to wait for.
        static void Advance(Coroutine c)
        {
            c.waitFor = null; c.endOfFrame = false; c.resumeAt = 0; c.readyFrame = 0;
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) c.resumeAt = Clock.time + w.seconds;
                else if (y is WaitForEndOfFrame) c.endOfFrame = true;
                else if (y is AsyncOperation || y is Coroutine) c.waitFor = y;
                else c.readyFrame = Clock.frameCount + 1;
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            if (c.endOfFrame) return false;
            if (c.waitFor is AsyncOperation op) return op.isDone;
            if (c.waitFor is Coroutine other) return other.done;
            if (c.resumeAt > 0) return Clock.time >= c.resumeAt - 1e-6;
            return Clock.frameCount >= c.readyFrame;
        }

        internal static void PollOperations()
        {
            foreach (var op in operations.ToArray())
            {
                bool finished;
                try { finished = op.Poll(); }
                catch (Exception e) { Debug.LogException(e); finished = true; }
                if (finished) { operations.Remove(op); op.Complete(); }
            }
        }

        internal static void RunFrame()
        {
            foreach (var c in running.ToArray()) if (!c.done && Ready(c)) Advance(c);
            running.RemoveAll(c => c.done);
        }

        internal static void RunEndOfFrame()
        {
            foreach (var c in running.ToArray()) if (!c.done && c.endOfFrame) Advance(c);
            running.RemoveAll(c => c.done);
        }
    }
}
