// Stand-in for Unity's coroutines and WaitForSeconds (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each started routine gets a Coroutine record that holds a stack of nested enumerators and
    /// its wait conditions: the next frame, a game time, or another coroutine finishing. Engine
    /// steps the routine once when it starts and then after Update on later frames, and drops
    /// routines once they are done.
    /// </summary>
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int frame;
        internal double until;
        internal Coroutine waitFor;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static partial class Engine
    {
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Runs at once up to the first yield, as in Unity; then after Update in the frames that follow.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var c = new Coroutine { owner = owner };
            if (!owner.m_go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    c.done = true;
                    Debug.LogException(e);
                    if (ThrowExceptions) throw;
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    c.done = c.stack.Count == 0;
                    continue;
                }
                var y = top.Current;
                c.frame = Time.frameCount + 1;
                c.until = y is WaitForSeconds w ? Time.m_time + w.seconds : 0;
                c.waitFor = y as Coroutine;
                if (!(y is IEnumerator nested)) return;
                c.stack.Push(nested);
            }
        }

        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && Time.frameCount >= c.frame && Time.m_time >= c.until && (c.waitFor == null || c.waitFor.done)) Step(c);
            coroutines.RemoveAll(c => c.done);
        }
    }
}
