/*
 * Resets the shared static state and points saves at a new temporary folder for each test. Console
 * output is captured in log until Dispose restores it.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with no save, and reads the log that the game writes.
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        PlayerLoop.Clear();
        // Music volume is static, so without this a value set in one test would carry into the
        // next.
        EgoTool.musicVolume = 1;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        PlayerLoop.Clear();
    }

    protected string Log { get { return log.ToString(); } }

    protected static void Run(float seconds)
    {
        // Each frame counts as 0.02 s, so Run(1.1f) runs 55 frames, with the count rounded to a
        // whole frame.
        for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) PlayerLoop.Frame();
    }

    protected static T Make<T>(string name, Action<T> set = null) where T : Component
    {
        return Program.Make(name, null, set);
    }

    protected static void Save(params string[] lines)
    {
        // Passing false overwrites the file, so a test's save replaces any earlier one.
        FileControll.CreatFile(Application.persistentDataPath, "userdata.txt", false, new ArrayList(lines));
    }

    protected static MainControl Boot()
    {
        MainControl control = Program.BuildMainScene();
        PlayerLoop.Frame();
        return control;
    }
}
