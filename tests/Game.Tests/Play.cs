using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh game with nothing saved, through the example's own start.</summary>
public abstract class Play
{
    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
        Manage.Oro = 0;
        Manage.Balas_Gun = Manage.Balas_m16 = Manage.Balas_Shootgun = 200;
        Manage.VidaPlayer = 100;
        Manage.sangrando = false;
    }

    protected static void Do(params string[] commands)
    {
        foreach (string c in commands) Assert.True(Host.Run(c), c);
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // Taps on the level's touch controls, from the bottom-left corner.
    protected const string Pause = "tap 50 680", Fire = "tap 970 240", Reload = "tap 1190 240", AimView = "tap 1060 120", Kit = "tap 1160 450", Arrow = "tap 1230 560";

    /// <summary>Starts mission n past its first frame.</summary>
    protected static Manage Level(int n = 1)
    {
        Host.Start("Level_" + n);
        Host.Wait(Host.Step);
        return Find<Manage>("Manager");
    }

    protected static Transform Player => GameObject.Find("Player").transform;

    /// <summary>A live copy of one of the level's zombie prefabs at (x, y, z).</summary>
    protected static GameObject Zombie(string prefab, float z, float x = 0, float y = 0)
    {
        var wave = Find<Instantiate>("Spawn_1");
        return (GameObject)Object.Instantiate((GameObject)wave.GetType().GetField(prefab).GetValue(wave), new Vector3(x, y, z), Quaternion.identity);
    }

    /// <summary>What the game prints (logs, opened addresses) while the commands run.</summary>
    protected static string Printed(params string[] commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { Do(commands); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }
}
