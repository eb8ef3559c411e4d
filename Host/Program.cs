// Host example: does what the Unity player and the first scene do. It builds the scene's root object with the
// components the scene holds (GameCenter, UIMng, CameraMng), sets the settings the scene serializes (development
// mode, no platform SDK), the data folder and the web setting, and runs the engine stand-in's frame loop at 30 fps.
// Commands come from a script file or standard input, one a line:
//   click <object path>   doubleclick <object path>   type <object path> <text>   key <KeyCode>   wait <seconds>   screen   quit
// (a path step name#n is the n-th active child of that name, from 1: Grid/Tile(Clone)#3)
// (# starts a comment; key presses the key for one frame, e.g. key Escape)
// Usage: Host [--data <folder>] [--web 127.0.0.1:<port>] [script-file]
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

static class Program
{
    const int Fps = 30;

    static int Main(string[] args)
    {
        string data = null, web = "127.0.0.1:8080", script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
            else if (args[i] == "--web" && i + 1 < args.Length) web = args[++i];
            else script = args[i];
        }
        EngineHost.DataFolder = Path.GetFullPath(data ?? FindData());
        // The sign-in web service's host names (live and test) point at the web stand-in.
        foreach (string host in new[] { "gate.gamesvc.example", "test.gamesvc.example", "203.0.113.10" }) EngineHost.HostMap[host] = web;
        // So does the account centre's phone binding.
        EngineHost.HostMap["uc-msg.example"] = web;

        var commands = new BlockingCollection<string>();
        TextReader input = script == null ? Console.In : new StreamReader(script);
        new Thread(() => { string l; while ((l = input.ReadLine()) != null) commands.Add(l); commands.Add("quit"); }) { IsBackground = true }.Start();

        // The first scene: its root object and the values set on its components.
        GameObject root = new GameObject("GameCenter");
        root.SetActive(false);
        GameCenter game = root.AddComponent<GameCenter>();
        game.isDevelopmentPattern = true;
        game.isPlatform = false;
        root.AddComponent<UIMng>();
        root.AddComponent<CameraMng>();
        root.SetActive(true);

        float waitUntil = 0;
        KeyCode? pressed = null;
        while (!EngineHost.QuitRequested)
        {
            string line;
            if (Time.time >= waitUntil && commands.TryTake(out line))
            {
                string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0 || w[0].StartsWith("#")) continue;
                Console.WriteLine("> " + line.Trim());
                if (w[0] == "quit") break;
                else if (w[0] == "wait" && w.Length > 1) waitUntil = Time.time + float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture);
                else if (w[0] == "click" && w.Length > 1) { if (!UIHost.Click(w[1])) Console.WriteLine("  nothing to click at " + w[1]); }
                else if (w[0] == "doubleclick" && w.Length > 1) { if (!UIHost.DoubleClick(w[1])) Console.WriteLine("  nothing to click at " + w[1]); }
                else if (w[0] == "type" && w.Length > 1) { if (!UIHost.Type(w[1], w.Length > 2 ? w[2] : "")) Console.WriteLine("  no input at " + w[1]); }
                else if (w[0] == "key" && w.Length > 1) { KeyCode k; if (Enum.TryParse(w[1], out k)) EngineHost.PressKey((KeyCode)(pressed = k)); else Console.WriteLine("  no key " + w[1]); }
                else if (w[0] == "screen") PrintScreen();
                else Console.WriteLine("  unknown command");
            }
            EngineHost.RunFrame(1f / Fps);
            if (pressed != null) { EngineHost.ReleaseKey(pressed.Value); pressed = null; }
            Thread.Sleep(1000 / Fps);
        }
        return 0;
    }

    // The data folder shipped with the code: the nearest "data" folder above the program.
    static string FindData()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "data", "Resources"))) return Path.Combine(d.FullName, "data");
        return "data";
    }

    // The scene and the open windows with the text of their labels, each label's path from its window.
    static void PrintScreen()
    {
        if (GameCenter.curGameStage != null) Console.WriteLine("  scene " + GameCenter.curGameStage.SceneID + " (" + GameCenter.curGameStage.GetType().Name + ")");
        GameObject ui = GameObject.Find("GameCenter/UIRoot");
        if (ui == null) return;
        foreach (Transform wnd in ui.transform)
        {
            if (!wnd.gameObject.activeInHierarchy) continue;
            Console.WriteLine("  [" + wnd.name + "]");
            foreach (UILabel label in wnd.GetComponentsInChildren<UILabel>())
            {
                string path = label.name;
                for (Transform t = label.transform.parent; t != null && t != ui.transform; t = t.parent) path = t.name + "/" + path;
                // one line a label: a text's lines (e.g. an item cell's count under its level) joined by a space
                Console.WriteLine("    " + path + ": " + string.Join(" ", label.text.Split('\n', StringSplitOptions.RemoveEmptyEntries)));
            }
        }
    }
}
