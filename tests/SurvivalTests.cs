// Survival (counterStrike16) and the scope, as their scenes join them.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class SurvivalTests
{
    // counterStrike16: the player (Inf_Health) below the camera, the gun (SniperInfinite), seven
    // enemies in a row ahead, near enough to each other that a hit alerts them all, the game-over
    // screen hidden, and the prefabs under an inactive root.
    static void Survival()
    {
        Scenes.Camera();
        var prefabs = Scenes.Make("Prefabs");
        prefabs.active = false;
        var bullet = Scenes.Make("EBullet", typeof(Rigidbody), typeof(SphereCollider));
        (bullet.rigidbody.useGravity, bullet.GetComponent<SphereCollider>().radius) = (false, 0.05f);
        var blood = Scenes.Make("Blood");
        bullet.transform.parent = blood.transform.parent = prefabs.transform;

        var over = Scenes.Make<GameOver>("GameOver", typeof(AudioSource));
        (over.rePlay, over.quit, over.button_click) = (Scenes.Button("replay", 0.4f, 0.3f), Scenes.Button("quit", 0.6f, 0.3f), new AudioClip());
        over.rePlay.gameObject.AddComponent<Animation>().Add("Replay");
        (over.rePlaySelectors, over.quitSelectors) = (Scenes.Pair("replay"), Scenes.Pair("quit"));
        (over.bullets, over.injuries, over.killings, over.duration) = (Text("bullets"), Text("injuries"), Text("killings"), Text("duration"));
        foreach (var c in new Component[] { over.rePlay, over.quit, over.bullets, over.injuries, over.killings, over.duration }) c.transform.parent = over.transform;
        over.gameObject.active = false;

        var player = Scenes.Make("FPS Player Mobile", typeof(AudioSource), typeof(SphereCollider));
        (player.tag, player.transform.position) = ("Player", new Vector3(0, -5, 0));
        var health = player.AddComponent<Inf_Health>();
        (health.med_kit, health.kit_text, health.blood) = (Scenes.Button("medkit", 0.9f, 0.2f), Text("kits"), Scenes.Button("blood", 0.5f, 0.5f));
        health.med_kit.gameObject.AddComponent<Animation>().Add("Medic");
        health.blood.gameObject.active = false;
        (health.gameOver, health.hitSound, health.BoxOpen) = (over.gameObject, new[] { new AudioClip() }, new AudioClip());

        var gun = Scenes.Make<SniperInfinite>("Sniper", typeof(AudioSource), typeof(Animation));
        gun.GetComponent<Animation>().Add("SniperFireAnim");
        health.sniperGun = gun.weaponAnim = gun.gameObject;
        (gun.fire, gun.sit_stand, gun.sit_stand_Selectors) = (Scenes.Button("fire", 0.9f, 0.5f), Scenes.Button("sit", 0.1f, 0.5f), Scenes.Pair("sit"));
        (gun.spark, gun.Ebullet, gun.Blood) = (Scenes.Make("spark"), bullet, blood);
        (gun.bg_Music, gun.bg_Music1, gun.Stage_bg_Music, gun.Stage_bg_Music1) = (Scenes.Make("music"), Scenes.Make("music1"), Scenes.Make("stage"), Scenes.Make("stage1"));
        gun.enemy = Enumerable.Range(1, 7).Select(i =>
        {
            var type = typeof(SniperInfinite).Assembly.GetType("Inf_Enemy" + i);
            var e = Scenes.Make("Enemy" + i, type, typeof(SphereCollider), typeof(EnemyFire));
            (e.tag, e.transform.position) = (e.name, new Vector3(6 * i - 27, 0, 30));
            e.AddComponent<Animation>().Add("RelaxedWalk", "Idle", "StandingFire", "CrouchFire", "Take 001");
            (e.GetComponent<EnemyFire>().Ebullet, e.GetComponent<EnemyFire>().enabled) = (bullet, false);
            if (i == 1) e.AddComponent<HeadLookController>().enabled = false;
            dynamic s = e.GetComponent(type);
            (s.point1, s.point2) = (Scenes.Make("p1"), Scenes.Make("p2"));
            (s.point1.transform.position, s.point2.transform.position) = (new Vector3(6 * i - 27, 0, 29), new Vector3(6 * i - 27, 0, 31));
            return e;
        }).ToArray();
    }

    static GUIText Text(string name) => Scenes.Make<GUIText>(name);

    // A new survival run, with the sound off (with it on, the first hit waits for the radio talk).
    static void Start()
    {
        Host.Scene("counterStrike16", Survival);
        SniperInfinite.killingI = 0;
        Game.Start("counterStrike16");
        PlayerPrefs.SetInt("ON", 1);
    }

    static void Shoot(params int[] enemies)
    {
        foreach (var i in enemies) Game.Shoot("Enemy" + i);
    }

    [Fact]
    public void SurvivalKillsAddUpAndAClearedWaveLoadsTheNext()
    {
        Start();
        Shoot(1, 2, 3, 4, 5, 6);
        Assert.Equal(6, PlayerPrefs.GetInt("killed"));
        Shoot(7);
        Assert.Equal(1, PlayerPrefs.GetInt("Infinite"));
        Assert.False(GameObject.Find("Enemy7").GetComponent<Inf_Enemy7>().die);
        Shoot(7);
        Assert.Equal(8, PlayerPrefs.GetInt("killed"));
    }

    [Fact]
    public void AClearedWaveCarriesTheUsedMedKits()
    {
        Start();
        Shoot(1);
        Host.Run(1);
        Assert.True(Inf_Health.curHealth < 100);
        User.Touch("medkit");
        Assert.Equal(100, Inf_Health.curHealth);
        Assert.Equal("1", Game.Text("kits"));
        Shoot(2, 3, 4, 5, 6, 7);
        Assert.False(GameObject.Find("Enemy1").GetComponent<Inf_Enemy1>().die);
        Assert.Equal("1", Game.Text("kits"));
    }

    [Fact]
    public void DeathShowsGameOverWhoseReplayStartsOver()
    {
        Start();
        Shoot(1);
        Assert.Null(GameObject.Find("replay"));
        Host.Run(4);
        Assert.Equal("1", Game.Text("killings"));
        Assert.Null(GameObject.Find("Sniper"));
        User.Touch("replay");
        Assert.Equal(0, SniperInfinite.killingI);
        Assert.Null(GameObject.Find("replay"));
        Assert.True(GameObject.Find("Sniper"));
    }

    [Fact]
    public void AnEmptyMagazineShowsGameOver()
    {
        Start();
        Host.Button("Fire", true);
        Host.Run(7);
        Host.Button("Fire", false);
        Host.Step(User.Frame);
        Assert.Equal("50", Game.Text("bullets"));
    }
}

public class ScopeTests
{
    // A scene with the camera, both crosshairs (the large one hidden) and the switch texture.
    static void Scope(Type type)
    {
        Host.Scene("Scope", () =>
        {
            Scenes.Camera();
            dynamic z = Scenes.Make("Scope", type).GetComponent(type);
            (z.crosshairTexture, z.crosshairTextureSmall, z.switchView) = (Scenes.Make("crosshair"), Scenes.Make("crosshairSmall"), Scenes.Button("switch", 0.9f, 0.7f));
            z.crosshairTexture.active = false;
            if (type == typeof(ZoomSniper)) z.switchSelectors = Scenes.Pair("switch");
        });
        Game.Start("Scope");
    }

    static void Zoomed(bool zoomed, float normal = 70)
    {
        Assert.Equal(zoomed ? 20 : normal, Camera.main.fieldOfView);
        Assert.Equal(zoomed, (bool)GameObject.Find("crosshair"));
        Assert.Equal(!zoomed, (bool)GameObject.Find("crosshairSmall"));
        Assert.Equal(zoomed ? "switch_up" : "switch_down", Game.Texture("switch"));
    }

    [Fact]
    public void HoldingZZoomsAndTheSwitchTogglesTheViews()
    {
        Scope(typeof(ZoomSniper));
        Host.Key("z", true);
        Host.Step(User.Frame);
        Zoomed(true);
        Host.Key("z", false);
        Host.Step(User.Frame);
        Zoomed(false);
        User.Touch("switch");
        Zoomed(true);
        User.Touch("switch");
        Zoomed(false);
    }

    [Fact]
    public void EscapeLoadsInfiniteWhereTheClassDoes()
    {
        Scope(typeof(ZoomSniper));
        int seen = Host.Log.Count;
        User.Key("escape");
        Assert.DoesNotContain("LoadLevel Infinite", Host.Log.Skip(seen));
        Scope(typeof(ZoomSniper1));
        User.Key("escape");
        Assert.Equal("LoadLevel Infinite", Host.Log.Last(l => l.StartsWith("LoadLevel ")));
    }
}
