// Stand-in for Unity's engine: coroutines and the instructions they yield (WaitForSeconds,
// WaitForSecondsRealtime, WaitWhile, CustomYieldInstruction, AsyncOperation, Coroutine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of the engine's yield instructions.
    /// </summary>
    public class YieldInstruction
    {
    }

    /// <summary>
    /// A running routine, as returned by StartCoroutine; yielding it waits until it ends.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal readonly List<Coroutine> m_waiters = new List<Coroutine>();
        internal Coroutine m_waitFor;
        internal int m_resumeFrame;
        internal double m_resumeTime = double.NegativeInfinity;
        internal bool m_isRunning;
        internal bool m_isDone;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }
    }

    /// <summary>
    /// Waits the given game time (Time.time).
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    /// <summary>
    /// Waits while keepWaiting is true, checked once a frame; the first check is at the yield.
    /// </summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    /// <summary>
    /// Waits the given time on the loop's unscaled clock (Time.realtimeSinceStartup).
    /// </summary>
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float m_seconds;
        private double m_waitUntil = double.NaN;

        public WaitForSecondsRealtime(float time)
        {
            m_seconds = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (double.IsNaN(m_waitUntil))
                {
                    m_waitUntil = Time.RealtimeExact + m_seconds;
                }
                return Time.RealtimeExact < m_waitUntil - Time.EPSILON;
            }
        }
    }

    /// <summary>
    /// Waits while the predicate is true.
    /// </summary>
    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> m_predicate;

        public WaitWhile(Func<bool> predicate)
        {
            m_predicate = predicate;
        }

        public override bool keepWaiting { get { return m_predicate(); } }
    }

    /// <summary>
    /// An engine operation; the stand-in's operations are done when they are returned.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// This stub has no members beyond its constructor. Unity's AsyncOperation also has isDone,
        /// progress, priority, allowSceneActivation and the completed event.
        /// </summary>
        internal AsyncOperation()
        {
        }
    }

    /// <summary>
    /// Runs the coroutines: at StartCoroutine up to the first yield, then once a frame from
    /// EngineLoop.Step when their wait is over. A yielded IEnumerator runs as a nested routine;
    /// null or any other object waits one frame.
    /// </summary>
    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_running = new List<Coroutine>();

        public static int Count { get { return s_running.Count; } }

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            s_running.Add(coroutine);
            Run(coroutine);
            return coroutine;
        }

        public static void StopAll(Component owner)
        {
            foreach (Coroutine coroutine in s_running.ToArray())
            {
                if (ReferenceEquals(coroutine.m_owner, owner))
                {
                    Stop(coroutine);
                }
            }
        }

        public static void Clear()
        {
            foreach (Coroutine coroutine in s_running)
            {
                coroutine.m_isDone = true;
            }
            s_running.Clear();
        }

        public static void Tick()
        {
            foreach (Coroutine coroutine in s_running.ToArray())
            {
                if (coroutine.m_isDone || coroutine.m_waitFor != null)
                {
                    continue;
                }
                if (Time.frameCount < coroutine.m_resumeFrame || Time.TimeExact < coroutine.m_resumeTime - Time.EPSILON)
                {
                    continue;
                }
                Run(coroutine);
            }
        }

        /// <summary>
        /// Ends the coroutine; the coroutines waiting for it resume at once.
        /// </summary>
        public static void Stop(Coroutine coroutine)
        {
            if (coroutine.m_isDone)
            {
                return;
            }
            coroutine.m_isDone = true;
            s_running.Remove(coroutine);
            if (coroutine.m_waitFor != null)
            {
                coroutine.m_waitFor.m_waiters.Remove(coroutine);
                coroutine.m_waitFor = null;
            }
            foreach (Coroutine waiter in coroutine.m_waiters.ToArray())
            {
                if (waiter.m_waitFor == coroutine)
                {
                    waiter.m_waitFor = null;
                    Run(waiter);
                }
            }
            coroutine.m_waiters.Clear();
        }

        private static void Run(Coroutine coroutine)
        {
            if (coroutine.m_isRunning || coroutine.m_isDone)
            {
                return;
            }
            MonoBehaviour owner = coroutine.m_owner;
            if (owner.IsDestroyed || !owner.gameObject.IsRunning)
            {
                Stop(coroutine);
                return;
            }
            coroutine.m_isRunning = true;
            try
            {
                Advance(coroutine);
            }
            finally
            {
                coroutine.m_isRunning = false;
            }
        }

        private static void Advance(Coroutine coroutine)
        {
            while (true)
            {
                IEnumerator top = coroutine.m_stack.Peek();
                bool hasMoved;
                try
                {
                    hasMoved = top.MoveNext();
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                    coroutine.m_isRunning = false;
                    Stop(coroutine);
                    return;
                }
                if (coroutine.m_isDone)
                {
                    return;
                }
                if (!hasMoved)
                {
                    coroutine.m_stack.Pop();
                    if (coroutine.m_stack.Count == 0)
                    {
                        coroutine.m_isRunning = false;
                        Stop(coroutine);
                        return;
                    }
                    continue;
                }

                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    coroutine.m_stack.Push(nested);
                    continue;
                }
                Coroutine other = yielded as Coroutine;
                if (other != null)
                {
                    if (other.m_isDone)
                    {
                        continue;
                    }
                    coroutine.m_waitFor = other;
                    other.m_waiters.Add(coroutine);
                    return;
                }
                // A yielded AsyncOperation counts as already finished here, so the routine goes on
                // in the same frame; in Unity the coroutine waits until the operation's isDone is
                // true.
                if (yielded is AsyncOperation)
                {
                    continue;
                }
                WaitForSeconds waitForSeconds = yielded as WaitForSeconds;
                coroutine.m_resumeFrame = Time.frameCount + 1;
                coroutine.m_resumeTime = waitForSeconds != null ? Time.TimeExact + waitForSeconds.m_seconds : double.NegativeInfinity;
                return;
            }
        }
    }
}
