// Stand-in for the engine's coroutines and the waits they yield.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A running coroutine: a stack of iterators, the innermost on top.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitFor;
        private int yieldFrame;
        private float resumeTime;
        internal bool done;
        internal readonly IEnumerator routine;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
            stack.Push(routine);
        }

        internal bool Ready(bool atEndOfFrame)
        {
            if (waitFor is WaitForEndOfFrame)
            {
                return atEndOfFrame;
            }
            if (atEndOfFrame || Time.frameCount <= yieldFrame)
            {
                return false;
            }
            if (waitFor is WaitForSeconds)
            {
                return Time.time >= resumeTime;
            }
            if (waitFor is Coroutine inner)
            {
                return inner.done;
            }
            if (waitFor is WWW www)
            {
                return www.isDone;
            }
            // Any other yielded value, null included, resumes on the next frame. This stub waits
            // on no other types, so a value that Unity waits on, such as an AsyncOperation, does
            // not hold the coroutine here.
            return true;
        }

        /// <summary>Runs the coroutine to its next wait, or to its end.</summary>
        internal void Step()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitFor = top.Current;
                yieldFrame = Time.frameCount;
                if (waitFor is WaitForSeconds w)
                {
                    resumeTime = Time.time + w.seconds;
                }
                return;
            }
            done = true;
        }
    }
}
