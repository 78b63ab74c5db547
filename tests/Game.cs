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
