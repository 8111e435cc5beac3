using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs frames of the scene, or any call, and returns what Debug.Log printed meanwhile.
/// </summary>
public static class Play
{
    public static string Frames(int count, params string[] held)
    {
        return Logs(() =>
        {
            for (var i = 0; i < count; i++)
            {
                Host.Step(0.1f, held);
            }
        });
    }

    public static string Logs(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
