// Starts the game at MainMenu (or at the scene the first argument names, for Infinite with the menu
// class the second names) and plays it from typed lines on standard input, one frame step at a time:
// touch NAME, click NAME, key NAME, fire, aim NAME, wait SECONDS, show, quit.
using System;
using System.Linq;
using StandIn;
using UnityEngine;

Scenes.Register();
if (args.Length > 1) InfiniteScene.Menu = Scenes.Script(args[1]);
Host.Load(args.Length > 0 ? args[0] : "MainMenu");
Host.Step(User.Frame);
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Trim().Split(' ', 2);
    string what = words[0], arg = words.Length > 1 ? words[1] : "";
    if (what == "quit") break;
    string scene = Application.loadedLevelName;
    switch (what)
    {
        case "touch":
            if (!User.Touch(arg)) Console.WriteLine("no active texture named " + arg);
            break;
        case "click":
            if (!User.Click(arg)) Console.WriteLine("nothing to click named " + arg);
            break;
        case "key":
            User.Key(arg);
            break;
        case "fire":
            User.Fire();
            break;
        case "aim":
            if (!User.Aim(arg)) Console.WriteLine("nothing to aim at named " + arg);
            break;
        case "wait":
            Host.Run(float.Parse(arg));
            break;
        case "show":
            Show();
            break;
        default:
            Console.WriteLine("touch NAME | click NAME | key NAME | fire | aim NAME | wait SECONDS | show | quit");
            break;
    }
    if (scene != Application.loadedLevelName) Show();
}
PlayerPrefs.Save();

static void Show()
{
    Console.WriteLine("== scene " + Application.loadedLevelName);
    foreach (var g in Host.Objects)
    {
        if (g.GetComponent<GUITexture>() is GUITexture t && t) Console.WriteLine("   texture " + g.name + ": " + t.texture?.name);
        if (g.GetComponent<GUIText>() is GUIText x && x) Console.WriteLine("   text " + g.name + ": " + x.text);
    }
    Console.WriteLine("   prefs " + string.Join(", ", Host.Prefs.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
}
