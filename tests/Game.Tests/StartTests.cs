/*
 * Covers the startup path and the engine primitives the game runs on: the host program showing its
 * first view, and how Fiber steps nested coroutines across frames and runs exit handlers. It also
 * covers the view manager's load and appear calls and waiting for a close result. RunHost is
 * shared with other test classes.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Fibers;
using Xunit;

namespace Game.Tests
{
    public class StartTests : EngineTest
    {
        [Fact]
        public void HostRunShowsIntroView()
        {
            Assert.Contains("Open views: IntroView", RunHost());
        }

        [Fact]
        public void FiberRunsNestedCoroutinesOverFramesAndExitsOnce()
        {
            var log = new List<string>();
            var fiber = new Fiber();
            fiber.Start(Outer(log));
            // Start runs synchronously up to the first yield null, so both lines are logged before
            // any frame.
            Assert.Equal(new[] { "outer", "inner 1" }, log);
            UnityEngine.Engine.RunFrame(0.1f);
            // One frame resumes Inner, which finishes and runs its exit handler. Outer then
            // continues in the same frame to its own yield null.
            Assert.Equal(new[] { "outer", "inner 1", "inner 2", "inner exit", "outer end" }, log);
            // Outer is still parked at its final yield null.
            Assert.False(fiber.IsTerminated);
            UnityEngine.Engine.RunFrame(0.1f);
            Assert.True(fiber.IsTerminated);
            Assert.Equal("outer exit", log[log.Count - 1]);
            // The second frame ends Outer. Its exit handler runs last and exactly once.
            Assert.Single(log, "outer exit");
        }

        private static IEnumerator Outer(List<string> log)
        {
            // Yielding OnExit registers the handler without waiting a frame, which is why outer is
            // logged during Start.
            yield return new Fiber.OnExit(() => log.Add("outer exit"));
            log.Add("outer");
            // A yielded IEnumerator runs as a nested coroutine, and Outer resumes in the same
            // frame that Inner ends.
            yield return Inner(log);
            log.Add("outer end");
            yield return null;
        }

        private static IEnumerator Inner(List<string> log)
        {
            yield return new Fiber.OnExit(() => log.Add("inner exit"));
            log.Add("inner 1");
            yield return null;
            log.Add("inner 2");
            yield break;
        }

        [Fact]
        public void ShownViewGetsParametersAndWaitsForClose()
        {
            var state = UIViewManager.Instance.ShowView<ProbeView>("hello");
            // ShowView passes its parameters to ViewLoad, then calls ViewWillAppear and
            // ViewDidAppear, all before it returns.
            Assert.Equal(new[] { "load hello", "will appear", "did appear" }, state.View.calls);
            object closedWith = null;
            new Fiber().Start(WaitThenRead(state, r => closedWith = r));
            UnityEngine.Engine.RunFrame(0.1f);
            // WaitForClose keeps the fiber waiting while the view is still open.
            Assert.Null(closedWith);
            state.View.Close(7);
            UnityEngine.Engine.RunFrame(0.1f);
            // The value passed to Close reaches the waiter as ClosingResult on the next frame.
            Assert.Equal(7, closedWith);
        }

        private static IEnumerator WaitThenRead(UIViewManager.ViewState<ProbeView> state, System.Action<object> read)
        {
            yield return state.WaitForClose();
            read(state.ClosingResult);
        }

        public class ProbeView : UIView
        {
            public readonly List<string> calls = new List<string>();
            protected override void ViewLoad(object[] parameters) { calls.Add("load " + parameters[0]); }
            protected override void ViewWillAppear() { calls.Add("will appear"); }
            protected override void ViewDidAppear() { calls.Add("did appear"); }
        }

        internal static string RunHost()
        {
            // Resetting the engine first lets Main run against a fresh engine even when earlier
            // steps of the test used it.
            UnityEngine.Engine.Reset();
            var output = new StringWriter();
            var console = System.Console.Out;
            System.Console.SetOut(output);
            try
            {
                Assert.Equal(0, Program.Main(new string[0]));
            }
            finally
            {
                // The console is restored in finally, so a throwing Main or failed assertion never
                // leaves Console.Out captured.
                System.Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}
