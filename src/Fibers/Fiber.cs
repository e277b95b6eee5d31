using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Fibers
{
    /// <summary>
    /// Runs a coroutine over frames. A yielded IEnumerator runs inside the fiber before the caller
    /// goes on; null waits one frame; a WWW waits until its download is done; a yielded OnExit runs
    /// its action once, when the coroutine that yielded it ends, breaks early or is stopped.
    /// </summary>
    public class Fiber
    {
        private static readonly List<Fiber> running = new List<Fiber>();

        private readonly Stack<Frame> frames = new Stack<Frame>();
        private WWW waitingFor;

        public bool IsTerminated
        {
            get { return frames.Count == 0; }
        }

        /// <summary>
        /// Stops whatever the fiber ran before, then runs the coroutine up to its first wait.
        /// </summary>
        public void Start(IEnumerator coroutine)
        {
            Terminate();
            frames.Push(new Frame(coroutine));
            running.Add(this);
            Step();
        }

        private void Terminate()
        {
            while (frames.Count > 0)
            {
                Pop();
            }
            running.Remove(this);
            waitingFor = null;
        }

        /// <summary>
        /// Steps every running fiber once; the fiber runner calls this each frame.
        /// </summary>
        internal static void StepAll()
        {
            foreach (Fiber fiber in running.ToArray())
            {
                fiber.Step();
            }
        }

        private void Step()
        {
            if (waitingFor != null && !waitingFor.isDone)
            {
                return;
            }
            waitingFor = null;
            try
            {
                while (frames.Count > 0)
                {
                    Frame frame = frames.Peek();
                    if (!frame.coroutine.MoveNext())
                    {
                        Pop();
                        continue;
                    }
                    object current = frame.coroutine.Current;
                    var onExit = current as OnExit;
                    if (onExit != null)
                    {
                        frame.exits.Add(onExit.action);
                    }
                    else if (current is IEnumerator)
                    {
                        frames.Push(new Frame((IEnumerator)current));
                    }
                    else
                    {
                        waitingFor = current as WWW;
                        return;
                    }
                }
            }
            catch
            {
                Terminate();
                throw;
            }
            running.Remove(this);
        }

        private void Pop()
        {
            Frame frame = frames.Pop();
            for (int i = frame.exits.Count - 1; i >= 0; i--)
            {
                frame.exits[i]();
            }
        }

        private class Frame
        {
            public readonly IEnumerator coroutine;
            public readonly List<Action> exits = new List<Action>();

            public Frame(IEnumerator coroutine)
            {
                this.coroutine = coroutine;
            }
        }

        /// <summary>
        /// Yield one to have its action run when the yielding coroutine exits.
        /// </summary>
        public class OnExit
        {
            public readonly Action action;

            public OnExit(Action action)
            {
                this.action = action;
            }
        }
    }
}
