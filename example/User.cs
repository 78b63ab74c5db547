// What a player does, as input to the stand-in, a frame for each press and each release.
using StandIn;
using UnityEngine;

public static class User
{
    public const float Frame = 0.02f;

    static GUITexture Texture(string name) => GameObject.Find(name)?.GetComponent<GUITexture>();

    public static bool Touch(string name)
    {
        var t = Texture(name);
        if (!t) return false;
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended }) { Host.Touch(Host.Center(t), phase); Host.Step(Frame); }
        return true;
    }

    // Clicks the GUI texture NAME, or else the point where the main camera sees the object NAME.
    public static bool Click(string name)
    {
        var (t, target) = (Texture(name), GameObject.Find(name));
        Vector3 point;
        if (t) point = Host.Center(t);
        else if (target && Camera.main)
        {
            var v = Camera.main.WorldToViewportPoint(target.transform.position);
            point = new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
        }
        else return false;
        foreach (var held in new[] { true, false }) { Host.Mouse(point, held); Host.Step(Frame); }
        return true;
    }

    public static void Key(string name)
    {
        foreach (var held in new[] { true, false }) { Host.Key(name, held); Host.Step(Frame); }
    }

    public static void Fire()
    {
        foreach (var held in new[] { true, false }) { Host.Button("Fire", held); Host.Step(Frame); }
    }

    // Turns the main camera to face the named object.
    public static bool Aim(string name)
    {
        var target = GameObject.Find(name);
        if (!target || !Camera.main) return false;
        Camera.main.transform.rotation = Quaternion.LookRotation(target.transform.position - Camera.main.transform.position);
        Host.Step(Frame);
        return true;
    }
}
