using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the main scene with the start's own code and plays it by typed commands, with saved
// progress in a temporary file and the program's prints kept for reading.
public abstract class GameTest : IDisposable
{
    protected MainScene scene;
    protected readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.Combine(Path.GetTempPath(), "ninja-prefs-" + Guid.NewGuid() + ".json");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("NINJA_PREFS", prefs);
        Environment.SetEnvironmentVariable("NINJA_LANGUAGE", null);
        Environment.SetEnvironmentVariable("NINJA_STORE_VERSION", null);
        Runtime.Reset();
        Console.SetOut(printed);
    }

    // a start of the program: a new scene over what was saved before
    protected MainScene Start(string controller = "StartGame")
    {
        Runtime.Reset();
        UnityEngine.Random.InitState(7);
        typeof(LanguageMng).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        scene = MainScene.Build(controller);
        Runtime.Begin();
        return scene;
    }

    protected string Type(string commands)
    {
        var output = new StringWriter();
        foreach (string line in commands.Split('\n'))
            if (line.Trim().Length > 0) CommandPlayer.Command(line.Trim(), output);
        return output.ToString();
    }

    protected static string Screen() { return CommandPlayer.Screen(); }

    protected static void NoErrors() { Assert.Empty(Runtime.errors); }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
