// The host's part (not engine API): starts the game as the engine's player does on a phone and turns
// the player's typed commands into frames and touches. Tests reuse it.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerHost
{
    /// <summary>Frames per second of the fixed frame step.</summary>
    public const int Fps = 30;
    /// <summary>Frames run after a gesture so that the game reacts to it.</summary>
    public const int SettleFrames = 3;

    /// <summary>Set when the player ends (Quit).</summary>
    public static bool Finished { get; private set; }

    /// <summary>Clears the stand-in, creates the object holding the GameMaster component (the game's start) and runs a few frames.</summary>
    public static void Start()
    {
        Host.Reset();
        Finished = false;
        new GameObject("GameMaster").AddComponent<GameMaster>();
        Frames(SettleFrames);
    }

    /// <summary>Runs frames; a request sent in a frame is answered before the next one, so piped runs repeat.</summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
            if (Host.PendingRequests > 0) Host.WaitForRequests(5000);
        }
    }

    /// <summary>Ends the player: the game gets OnApplicationQuit.</summary>
    public static void Quit()
    {
        Finished = true;
        Host.Quit();
    }

    public static int FramesFor(float seconds) => Math.Max(0, (int)Math.Round(seconds * Fps));

    // X and Y are view coordinates (y down), as Screen() prints them; Input wants screen pixels with y up.
    static void Touch(TouchPhase phase, float x, float y) => Host.Touch(0, phase, x, UnityEngine.Screen.height - y);

    public static void Tap(float x, float y)
    {
        Touch(TouchPhase.Began, x, y);
        Host.Frame();
        Touch(TouchPhase.Ended, x, y);
        Host.Frame();
        Frames(SettleFrames);
    }

    public static void Drag(float x1, float y1, float x2, float y2, float seconds = 0.3f)
    {
        Touch(TouchPhase.Began, x1, y1);
        Host.Frame();
        int n = Math.Max(1, FramesFor(seconds));
        for (int i = 1; i <= n; i++)
        {
            float t = (float)i / n;
            Touch(TouchPhase.Moved, x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
            Host.Frame();
        }
        Touch(TouchPhase.Ended, x2, y2);
        Host.Frame();
        Frames(SettleFrames);
    }

    public static void Hold(float x, float y, float seconds)
    {
        Touch(TouchPhase.Began, x, y);
        Host.Frame();
        for (int i = FramesFor(seconds); i > 0; i--)
        {
            Touch(TouchPhase.Stationary, x, y);
            Host.Frame();
        }
        Touch(TouchPhase.Ended, x, y);
        Host.Frame();
        Frames(SettleFrames);
    }

    public static void Wait(float seconds) => Frames(FramesFor(seconds));

    public static void Screen()
    {
        foreach (string line in Host.Screen()) Console.Out.WriteLine(line);
    }

    /// <summary>Runs one command line (echoed as "> CMD"): tap, drag, hold, wait, screen, quit.</summary>
    public static void Run(string command)
    {
        string line = command.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        Console.Out.WriteLine("> " + line);
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w[0].ToLowerInvariant())
            {
                case "tap" when w.Length == 3: Tap(F(w[1]), F(w[2])); break;
                case "drag" when w.Length == 5 || w.Length == 6:
                    Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4]), w.Length == 6 ? F(w[5]) : 0.3f); break;
                case "hold" when w.Length == 4: Hold(F(w[1]), F(w[2]), F(w[3])); break;
                case "wait" when w.Length == 2: Wait(F(w[1])); break;
                case "screen" when w.Length == 1: Screen(); break;
                case "quit" when w.Length == 1: Quit(); break;
                default: Console.Out.WriteLine("? unknown command (tap X Y | drag X1 Y1 X2 Y2 [SECONDS] | hold X Y SECONDS | wait SECONDS | screen | quit)"); break;
            }
        }
        catch (FormatException)
        {
            Console.Out.WriteLine("? bad number");
        }
    }

    static float F(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
}
