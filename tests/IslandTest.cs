using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays a fresh island scene, the one the example host plays.</summary>
public abstract class IslandTest : IDisposable
{
    protected readonly Island s = new Island();

    protected static void Enter(Component trigger, Collider other) => trigger.gameObject.SendMessage("OnTriggerEnter", other);
    protected static void Exit(Component trigger, Collider other) => trigger.gameObject.SendMessage("OnTriggerExit", other);

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected + actual * -1).magnitude < 1e-3f, $"expected {expected}, got {actual}");

    /// <summary>What the scripts log while the action runs.</summary>
    protected static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    public void Dispose()
    {
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
    }
}
