using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one global world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes with prefs of their own and drives them by input lines.</summary>
public abstract class GameTest
{
    protected GameTest() => PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected static string Line(string line) => Program.Line(line);
    protected static Player Player => Scenes.player;
    protected static StatsMain Stats => Scenes.stats;
    protected static Controller Controller => Scenes.player.Controller;
    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>From the menu's first launch into the game, past the cutscene.</summary>
    protected static void Play()
    {
        Program.Launch(0);
        Line("");
        Line("Space");
        Line("R");
    }

    /// <summary>Puts the player at rest at (x, y, z) and lets the camera catch up.</summary>
    protected static void Stand(float x, float z, float y = 0.9f, int frames = 10)
    {
        Player.transform.position = new Vector3(x, y, z);
        Controller.rb.velocity = Vector3.zero;
        Line(" x" + frames);
    }
}
