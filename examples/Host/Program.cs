using System;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// Does the engine's part of a start and no more: makes the boot object, runs a bounded number of
/// frames, and prints the views that are open.
/// </summary>
public static class Program
{
    private const int FRAMES = 120;
    private const float FRAME_TIME = 1f / 60f;

    public static int Main(string[] args)
    {
        new GameObject("Boot").AddComponent<BootNormal>();
        for (int frame = 0; frame < FRAMES; frame++)
        {
            Engine.RunFrame(FRAME_TIME);
            Thread.Sleep(5);
        }
        var openViews = UnityEngine.Object.FindObjectsOfType<UIView>().Select(view => view.GetType().Name);
        Console.WriteLine("Open views: " + string.Join(", ", openViews));
        return 0;
    }
}
