// The example program: it plays Unity's part and no more. It names the game's scenes, loads the
// first one, runs the frame loop at a fixed step and feeds the input read from standard input,
// one command a line: wait SECONDS, click NAME, key NAME, drag X1 Y1 X2 Y2, screen, quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    private const float Step = 0.05f;
    private const float ClickHold = 0.25f;

    public static int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--prefs")
            {
                PlayerPrefs.UseFile(args[i + 1]);
            }
        }
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--set")
            {
                string[] pair = args[i + 1].Split('=', 2);
                PlayerPrefs.SetString(pair[0], pair.Length > 1 ? pair[1] : "");
            }
        }

        // The game server's stand-in, at the address of the game's setting.
        GameServer.Start(GlobalSetup.ServerUrl);
        EngineHost.AddScene(LoadingVersusScene.Name, LoadingVersusScene.MakeScene);
        EngineHost.AddScene(GameLogic.SceneName, GameLogic.MakeScene);
        Application.LoadLevel(LoadingVersusScene.Name);
        EngineHost.Frame(Step);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + string.Join(" ", words));
            switch (words[0])
            {
                case "wait":
                    Run(Number(words[1]));
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    EngineHost.Frame(Step);
                    break;
                case "drag":
                    Drag(new Vector3(Number(words[1]), Number(words[2])), new Vector3(Number(words[3]), Number(words[4])));
                    break;
                case "screen":
                    foreach (string text in EngineHost.ScreenText())
                    {
                        Console.WriteLine("  " + text);
                    }
                    break;
                case "quit":
                    Quit();
                    return 0;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        Quit();
        return 0;
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static void Run(float seconds)
    {
        for (float t = 0; t < seconds - Step / 2; t += Step)
        {
            EngineHost.Frame(Step);
        }
    }

    // The left button pressed and released at the screen point of the object of that name.
    private static void Click(string name)
    {
        GameObject target = EngineHost.Objects().FirstOrDefault(g => g.name == name);
        if (target == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        bool widget = EngineHost.IsWidget(target);
        Vector3 point = EngineHost.ScreenPoint(target);
        // A widget that takes the press (NGUI's OnPress) claims its touch itself; other widgets hold it.
        GameObject pressed = EngineHost.Receiver(target, "OnPress");
        GUIUtility.hotControl = widget && pressed == null ? 1 : 0;
        Input.SetMouse(point, true, false);
        EngineHost.Frame(Step);
        pressed?.SendMessage("OnPress", true);
        // The button is held as long as a person's press, before it is released.
        Run(ClickHold);
        Input.SetMouse(point, false, false);
        pressed?.SendMessage("OnPress", false);
        if (widget)
        {
            target.SendMessage("OnClick");
        }
        EngineHost.Frame(Step);
        GUIUtility.hotControl = 0;
    }

    // The right button pressed at the first point, moved to the second over a few frames, released.
    private static void Drag(Vector3 from, Vector3 to)
    {
        const int moves = 10;
        for (int i = 0; i <= moves; i++)
        {
            Input.SetMouse(Vector3.Lerp(from, to, i / (float)moves), false, true);
            EngineHost.Frame(Step);
        }
        Input.SetMouse(to, false, false);
        EngineHost.Frame(Step);
    }

    private static void Quit()
    {
        EngineHost.Broadcast("OnApplicationQuit");
        PlayerPrefs.Save();
    }
}
