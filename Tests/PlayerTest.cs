/*
 * Gives each xUnit test a freshly started program. The constructor swaps standard output for a
 * buffer that Log reads, and Dispose restores the earlier writer. Console output and Application's
 * settings are process-wide statics, so the assembly's tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the Player on scene "menu" with a new data folder, its log captured.</summary>
public abstract class PlayerTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter log = new StringWriter();

    protected PlayerTest()
    {
        // Redirected before Restart so that anything printed while the program starts also lands
        // in Log.
        Console.SetOut(log);
        Restart(RuntimePlatform.LinuxPlayer, Directory.CreateTempSubdirectory("dressup").FullName);
    }

    protected string Log { get { return log.ToString(); } }

    protected static void Restart(RuntimePlatform platform, string dataPath)
    {
        Engine.Reset();
        Application.platform = platform;
        Application.persistentDataPath = dataPath;
        Program.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Program.Execute(command);
    }

    protected static T Get<T>(string name) { return Program.Find(name).GetComponent<T>(); }
    protected static bool Shown(string name) { return Program.Find(name).activeInHierarchy; }
    protected static UIController UI { get { return UIController.Instance; } }

    public void Dispose() { Console.SetOut(console); }
}
