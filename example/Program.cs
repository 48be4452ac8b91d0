// The game's start (the host's part): builds scene 0, then runs frames at a fixed step and reads
// commands from standard input, one a line, printing what the screen shows first and after each:
//   tap X Y                a touch that begins at (X, Y) and ends the next frame
//   touch X Y DX DY S      a touch that begins at (X, Y), moves by (DX, DY) each frame for S seconds, then ends
//   key NAME S             holds a key or button (escape, Fire1) for S seconds
//   wait S                 runs S seconds with no input
// Coordinates are pixels from the bottom-left corner of a 1280 x 720 screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    public const float Step = 1f / 30;

    public static void Start(string scene = "Menu")
    {
        Engine.Scenes = Scenes.Names;
        Engine.BuildScene = Scenes.Build;
        Engine.Start(scene);
    }

    public static void Main()
    {
        Start();
        Wait(Step);
        Console.WriteLine(Screen());
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line) ? Screen() : "unknown command: " + line);
        // As the engine does when the application quits.
        PlayerPrefs.Save();
    }

    /// <summary>The loaded scene and what the last frame's OnGUI drew.</summary>
    public static string Screen() => Application.loadedLevelName + ": " + string.Join(" | ", GUI.Drawn);

    /// <summary>Runs one command; false when the line is none.</summary>
    public static bool Run(string line)
    {
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
        switch (a.FirstOrDefault())
        {
            case "tap":
                Frame(TouchPhase.Began, F(1), F(2), 0, 0);
                Frame(TouchPhase.Ended, F(1), F(2), 0, 0);
                return true;
            case "touch":
                float x = F(1), y = F(2), dx = F(3), dy = F(4);
                Frame(TouchPhase.Began, x, y, 0, 0);
                for (int i = 0; i < Frames(F(5)); i++)
                    Frame(dx == 0 && dy == 0 ? TouchPhase.Stationary : TouchPhase.Moved, x += dx, y += dy, dx, dy);
                Frame(TouchPhase.Ended, x, y, 0, 0);
                return true;
            case "key":
                Engine.Keys.Add(a[1]);
                Wait(F(2));
                Engine.Keys.Remove(a[1]);
                return true;
            case "wait":
                Wait(F(1));
                return true;
        }
        return false;
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Frames(seconds) && !Engine.Quit; i++)
            Engine.Step(Step);
    }

    private static int Frames(float seconds) => (int)Math.Round(seconds / Step);

    public static void Frame(TouchPhase phase, float x, float y, float dx, float dy)
    {
        Engine.Touches = new[] { new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) } };
        Engine.Step(Step);
        Engine.Touches = new Touch[0];
    }
}
