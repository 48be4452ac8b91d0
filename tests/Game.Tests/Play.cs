using System;
using System.IO;
using UnityEngine;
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
