// The Infinite scene, one scene whose scripts switch its parts on: the menu (MainScreenGeneral, or
// the type Menu names), the mode chooser, the mission list, survival and levels[0..9]. Missions
// 1-4 hold only their failed screens and scopes (the source has no gun for them); 5-10 a briefing,
// the Game (player, camera, gun with its scope, enemies, HUD, pause) and their end screens. A
// script's fields that the builder does not set get blank placeholders: children named after the
// field, GUI textures each on a spot of the screen of their own.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class InfiniteScene
{
    public static Type Menu = typeof(MainScreenGeneral);
    static int spot;

    public static void Build()
    {
        spot = 0;
        var cam = Scenes.Make("menuCamera", typeof(Camera));
        cam.tag = "MainCamera";
        var menu = Scenes.Make("menu");
        var parts = new[] { "playMod", "levelScreen", "Survival", "survivalPause" }.Select(n => Scenes.Make(n)).ToArray();
        var levels = Enumerable.Range(1, 10).Select(i => Scenes.Make("level" + i)).ToArray();
        foreach (var g in parts.Concat(levels)) g.active = false;
        Add(menu, Menu, "playMod", parts[0], "infinite", parts[2], "cam", cam, "levels", levels);
        if (Menu == typeof(Menu3D))
            foreach (var (name, x) in new[] { ("Play", 0), ("More", -3), ("Exit", 3) })
            {
                var button = Child(name, menu, new Vector3(x, 0, 10));
                button.AddComponent<BoxCollider>();
                button.tag = name;
            }
        Add(parts[0], typeof(PlayMod), "levelScreen", parts[1], "mainMenu", menu, "infinite", parts[2], "gamePaused", parts[3], "cam", cam);
        var buttons = Enumerable.Range(1, 10).Select(i => Spot(Child("mission" + i, parts[1]).AddComponent<GUITexture>())).ToArray();
        Add(parts[1], typeof(LevelScreen), "menu", menu, "buttonsArray", buttons);
        Add(Child("best", parts[2]), typeof(BestScore));
        Child("Main Camera", parts[2]).AddComponent<Camera>().tag = "MainCamera";
        Screen(typeof(LevelFailed), parts[2], "failed");
        foreach (var (level, failed, i) in levels.Zip(new[] { typeof(MissionFailedMenu), typeof(missionlFailed), typeof(missionlFailed_3), typeof(missionlFailed_4) }, Enumerable.Range(1, 4)))
        {
            Screen(failed, level, "failed");
            Scope(level, i);
        }
        Mission(levels[4], 5, typeof(ObjectiveScreen), typeof(Sniper5), typeof(LevelFailedMenu), typeof(MissionCompleted5), null, typeof(BeastAI5), typeof(ZombieDamage), typeof(ChaseEnemyAI));
        Mission(levels[5], 6, typeof(ObjectiveScereen), typeof(Sniper6), typeof(MissionFailed), typeof(MissionCompleted6), null, null, typeof(ZombieDamage2), typeof(EnemyAI2));
        Mission(levels[6], 7, typeof(ObjectiveScereen_1), typeof(Sniper7), typeof(MissionFailed2), typeof(MissionCompleted7), typeof(AIdamageHEAD_7), typeof(BeastAI7), typeof(ZombieDamage_7), typeof(ChaserAI));
        Mission(levels[7], 8, typeof(ObjectiveScereen_3), typeof(Sniper8), typeof(MissionFailed3), null, typeof(AIdamageHEAD), null, typeof(ZombieDamage_8), typeof(EnemyAI3));
        Mission(levels[8], 9, typeof(ObjectiveScereen_4), typeof(Sniper9), typeof(MissionFailed4), typeof(MissionCompleted9), null, typeof(BeastAI9), typeof(ZombieDamage_9));
        Mission(levels[9], 10, typeof(ObjectiveScreen), typeof(Sniper10), typeof(missionlFailed_10), null, null, typeof(BeastAI10), typeof(ZombieDamage_10));
        Add(Child("best10", levels[9].transform.Find("failed").gameObject), typeof(BestScore10));
    }

    // The player at the origin with the camera and the gun "Sniper_N", ten zombies Zombie1-10 (with a
    // head Head1-10 where head shots count) and, where the mission has beasts, twelve spiders
    // Spider1-12. Zombie1 stands inside its chase range and Spider1 (beasts never come closer than
    // three units) inside its attack range, beside the player; the others stand in a row sixteen
    // units ahead, out of reach.
    static void Mission(GameObject root, int n, Type briefing, Type gun, Type failed, Type completed, Type head, Type beast, params Type[] zombie)
    {
        var game = Child("Game", root);
        var player = Child("Player", game);
        player.tag = "Player";
        Child("Main Camera", player).AddComponent<Camera>().tag = "MainCamera";
        var pausedScreen = Screen(typeof(GamePaused), game, "paused");
        var pause = Spot(Child("pause", game).AddComponent<GUITexture>());
        Add(pause.gameObject, typeof(Paused), "paused", pause, "pausedScreen", pausedScreen);
        Add(Child("briefing", root), briefing, "Game", game, "pauseButton", pause.gameObject);
        var sniper = Child("Sniper_" + n, player);
        sniper.AddComponent<Animation>().Add("SniperFireAnim");
        var sco = Child("sco", sniper).AddComponent<GUIText>();
        sco.active = false;
        var done = completed == null ? Child("complete", root) : Screen(completed, root, "complete");
        done.active = false;
        Add(sniper, gun, "sniperScript", sniper, "weaponAnim", sniper, "missionFaild", Screen(failed, root, "failed"), "missionCompleted", done, "sco", sco);
        if (n < 10) Scope(sniper, n);
        for (int i = 1; i <= 10; i++)
        {
            var z = Enemy("Zombie" + i, game, i == 1 ? new Vector3(-8, 0, 4) : new Vector3(4 * i - 23, 0, 16), zombie);
            if (head == null) continue;
            var h = Child("Head" + i, z, z.transform.position + Vector3.up);
            h.AddComponent<SphereCollider>();
            h.tag = "Shpere";
            Add(h, head);
        }
        for (int i = 1; beast != null && i <= 12; i++) Enemy("Spider" + i, game, i == 1 ? new Vector3(-1, 0, -0.5f) : new Vector3(4 * i - 25, 0, 16), beast);
        game.active = false;
    }

    // The scope ZoomSniperN, its large crosshair hidden.
    static void Scope(GameObject go, int n)
    {
        var large = Child("crosshair", go);
        large.active = false;
        Add(go, Scenes.Script("ZoomSniper" + n), "crosshairTexture", large);
    }

    static GameObject Enemy(string name, GameObject parent, Vector3 at, params Type[] scripts)
    {
        var e = Child(name, parent, at);
        e.tag = "Enemy";
        e.AddComponent<BoxCollider>();
        e.AddComponent<Rigidbody>().isKinematic = true;
        e.AddComponent<Animation>().Add("idle", "walk", "attack", "crouchLook", "hit");
        foreach (var t in scripts) Add(e, t, "anim", e);
        var blood = e.transform.Find("blood");
        if (blood) blood.gameObject.active = false;
        return e;
    }

    static GameObject Screen(Type type, GameObject parent, string name)
    {
        var s = Child(name, parent);
        Add(s, type);
        s.active = false;
        return s;
    }

    static GameObject Child(string name, GameObject parent, Vector3 at = default)
    {
        var g = new GameObject(name);
        g.transform.parent = parent.transform;
        g.transform.position = at;
        return g;
    }

    static GUITexture Spot(GUITexture t)
    {
        t.transform.position = new Vector3(0.025f + 0.05f * (spot % 20), 0.05f + 0.1f * (spot++ / 20 % 10), 0);
        t.transform.localScale = new Vector3(0.04f, 0.08f, 1);
        t.texture = new Texture2D(t.name);
        return t;
    }

    // Adds a script; set holds field names and their values, the other unset fields get placeholders.
    static void Add(GameObject go, Type type, params object[] set)
    {
        if (type == typeof(BestScore) || type == typeof(BestScore10)) go.AddComponent<GUIText>();
        var c = go.AddComponent(type);
        if (!go.GetComponent<AudioSource>()) go.AddComponent<AudioSource>();
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
        {
            int i = Array.IndexOf(set, f.Name);
            f.SetValue(c, i >= 0 ? set[i + 1] : Blank(f.FieldType, f.Name, go));
        }
    }

    static object Blank(Type t, string name, GameObject parent) =>
        t == typeof(GUITexture) ? Spot(Child(name, parent).AddComponent<GUITexture>())
        : t == typeof(GUIText) ? Child(name, parent).AddComponent<GUIText>()
        : t == typeof(GameObject) ? Child(name, parent)
        : t == typeof(Texture2D) ? new Texture2D(name)
        : t == typeof(Texture2D[]) ? Scenes.Pair(name)
        : t == typeof(AudioClip) ? new AudioClip() : null;
}
