using System;
using System.IO;
using System.Linq;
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

    /// <summary>
    /// Runtime, the environment variables, Console.Out and UnityBinder.AppVersion are shared by the
    /// whole process, so each test resets them here. With NINJA_STORE_VERSION cleared, the store
    /// reports the app's own version and no update pop-up shows.
    /// </summary>
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("NINJA_PREFS", prefs);
        Environment.SetEnvironmentVariable("NINJA_LANGUAGE", null);
        Environment.SetEnvironmentVariable("NINJA_STORE_VERSION", null);
        com.quareza.braroto.mylibrary.UnityBinder.AppVersion = "1.0.0";
        Runtime.Reset();
        Console.SetOut(printed);
    }

    // a start of the program: a new scene over what was saved before
    protected MainScene Start(string controller = "StartGame")
    {
        Runtime.Reset();
        // A fixed seed keeps the random draws the same on every start.
        UnityEngine.Random.InitState(7);
        // Clears LanguageMng's cached instance through its private field name, so this start reads
        // NINJA_LANGUAGE again. Renaming that field breaks this line.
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

    protected static void Saved(string key, int value) { PlayerPrefs.SetInt(key, value); PlayerPrefs.Save(); }

    // the title, then StartBtn, until the ninja has flown to the start and taken control; spare hp unless `hp` says
    protected MainScene StartRun(int hp = 1000)
    {
        Start();
        Type("wait 8\nclick StartBtn");
        scene.player.player_hp = hp;
        Assert.True(WaitFor(() => scene.player.control, 10));
        return scene;
    }

    protected static bool WaitFor(Func<bool> done, float seconds = 30)
    {
        // Gives up after seconds × 60 steps: WaitFor(done, 10) tries at most 600 steps, then asks
        // done() once more.
        for (int i = 0; i < seconds * 60 && !done(); i++) Runtime.Step();
        return done();
    }

    // a finger drag that brings the ninja onto a world point (the drag times the ninja's speed)
    protected void FlyTo(Vector3 target)
    {
        Vector3 d = target - scene.player.transform.position;
        float s = scene.player.speed;
        // The drag starts at 640,360, and its length is the world distance divided by speed,
        // scaled to pixels. With 16 units over 1280 pixels and speed 2, d.x = 4 gives x = 640 +
        // 160 = 800.
        float x = 640 + d.x / s / (Camera.Right - Camera.Left) * Camera.Width;
        float y = 360 + d.y / s / (Camera.Top - Camera.Bottom) * Camera.Height;
        Type(FormattableString.Invariant($"touch 640 360\nmove {x} {y}"));
    }

    // takes the star (it fits any order), waits clear of the houses' lane, and brings it to the next
    // house; again with the next star if a box taken on the way took its place
    protected void DeliverWithStar()
    {
        int before = scene.house.deliveryOk;
        // At most five tries; the loop ends as soon as deliveryOk moves.
        for (int i = 0; i < 5 && scene.house.deliveryOk == before; i++)
        {
            Catch("Items", g => g.GetComponent<Item>().itemCode == 3);
            FlyTo(new Vector3(-5, 4, 0));
            Assert.True(WaitFor(() => HouseInReach() != null, 40));
            if (scene.player.bonusNum != 6) continue;
            CatchHouse();
            WaitFor(() => scene.house.deliveryOk == before + 1, 1);
        }
        Assert.Equal(before + 1, scene.house.deliveryOk);
    }

    protected GameObject HouseInReach()
    {
        return GameObject.FindGameObjectsWithTag("House").FirstOrDefault(h => h.GetComponent<BoxCollider2D>().enabled
            && h.transform.position.x < 3 && h.transform.position.x > -4);
    }

    protected void CatchHouse()
    {
        Assert.True(WaitFor(() => HouseInReach() != null, 40));
        FlyTo(HouseInReach().transform.position);
    }

    // waits for an active object of the tag inside the field, then flies onto it (or `ahead` units in front of it)
    protected GameObject Catch(string tag, Func<GameObject, bool> which = null, float seconds = 30, float ahead = 0.2f)
    {
        GameObject found = null;
        Assert.True(WaitFor(() => (found = GameObject.FindGameObjectsWithTag(tag).FirstOrDefault(g =>
            g.transform.position.x > -4 && g.transform.position.x < 7 && (which == null || which(g)))) != null, seconds));
        FlyTo(found.transform.position + new Vector3(-ahead, 0, 0));
        return found;
    }

    protected static void NoErrors() { Assert.Empty(Runtime.errors); }

    public void Dispose()
    {
        Console.SetOut(console);
        // Removes this test's prefs file, named with a fresh Guid in the field initializer.
        File.Delete(prefs);
    }
}
