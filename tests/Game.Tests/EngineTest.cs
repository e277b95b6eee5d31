using System;
using System.IO;
using System.Threading;
using Fibers;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test starts on a new scene with the view manager and the fiber runner, as the boot
    /// makes them, and its own persistent data folder.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        protected EngineTest()
        {
            Engine.Reset();
            Application.persistentDataPath = dataPath;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Screen.orientation = ScreenOrientation.Portrait;
            var boot = new GameObject("Boot");
            boot.AddComponent<UIViewManager>();
            boot.AddComponent<FiberRunner>();
        }

        public void Dispose()
        {
            if (Directory.Exists(dataPath))
                Directory.Delete(dataPath, true);
        }

        /// <summary>
        /// Runs frames until the condition holds, for ten seconds at the most.
        /// </summary>
        protected static void RunFramesUntil(Func<bool> condition, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < 2000 && !condition(); i++)
            {
                Engine.RunFrame(deltaTime);
                Thread.Sleep(5);
            }
            Assert.True(condition());
        }

        protected static void Click(string buttonName)
        {
            GameObject.Find(buttonName).SendMessage("OnClick");
        }
    }
}
