// Starts a scene for a test: a fresh PlayerPrefs file, the example's scenes, and the scene loaded.
using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    public static void Start(string scene, RuntimePlatform platform = RuntimePlatform.Android)
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.GetTempFileName());
        Time.timeScale = 1;
        Host.Platform = platform;
        Scenes.Register();
        Host.Load(scene);
        Host.Step(User.Frame);
    }

    // The Infinite scene with the given menu class (MainScreenGeneral if none).
    public static void Infinite(Type menu = null)
    {
        InfiniteScene.Menu = menu ?? typeof(MainScreenGeneral);
        Start("Infinite");
    }

    // The Infinite scene as it loads with a stored levelToLoad request, which its menu then handles.
    public static void Open(int level)
    {
        Host.Load("Infinite");
        PlayerPrefs.SetInt("levelToLoad", level);
        Host.Run(2 * User.Frame);
    }

    // Opens a mission and starts it from its briefing.
    public static void Play(int mission)
    {
        Infinite();
        Open(mission);
        User.Touch("startMission");
        Host.Step(User.Frame);
    }

    public static string Texture(string name) => GameObject.Find(name).GetComponent<GUITexture>().texture.name;
    public static string Text(string name) => GameObject.Find(name).GetComponent<GUIText>().text;

    // Aims the main camera at the target, fires once and lets the shot land.
    public static void Shoot(string target, float wait = 0.1f)
    {
        User.Aim(target);
        User.Fire();
        Host.Run(wait);
    }
}
