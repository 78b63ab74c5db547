// Survival (counterStrike16) and the scope, as their scenes join them.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class SurvivalTests
{
    // A new survival run, with the sound off (with it on, the first shot near an enemy starts the radio talk).
    static void Start()
    {
        // The kill counter is static, so it is cleared before the scene starts to keep kills from
        // an earlier test out of this run.
        SniperInfinite.killingI = 0;
        Game.Start("counterStrike16");
        PlayerPrefs.SetInt("ON", 1);
    }

    static void Shoot(params int[] enemies)
    {
        // Uses the one-argument Game.Shoot, unlike the soldier helper that passes 0.2.
        foreach (var i in enemies) Game.Shoot("Enemy" + i);
    }

    [Fact]
    public void SurvivalKillsAddUpAndAClearedWaveLoadsTheNext()
    {
        Start();
        Shoot(1, 2, 3, 4, 5, 6);
        Assert.Equal(6, PlayerPrefs.GetInt("killed"));
        Shoot(7);
        // Killing Enemy1 to Enemy7 clears the wave: the Infinite pref becomes 1 and Enemy7 comes
        // back alive, so shooting it again makes 8 kills.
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
        // Clearing the wave revives Enemy1, but the single kit left after healing must carry over.
        Assert.False(GameObject.Find("Enemy1").GetComponent<Inf_Enemy1>().die);
        Assert.Equal("1", Game.Text("kits"));
    }

    [Fact]
    public void DeathShowsGameOverWhoseReplayStartsOver()
    {
        Start();
        Shoot(1);
        // The replay button must be absent while the player lives; ten seconds later the player is
        // gone and the stats show one kill.
        Assert.Null(GameObject.Find("replay"));
        Host.Run(10);
        Assert.Equal("1", Game.Text("killings"));
        Assert.Null(GameObject.Find("SniperInfinite"));
        User.Touch("replay");
        // Replay must set the static kill counter back to 0, remove the replay button and bring
        // back the player object.
        Assert.Equal(0, SniperInfinite.killingI);
        Assert.Null(GameObject.Find("replay"));
        Assert.True(GameObject.Find("SniperInfinite"));
    }

    [Fact]
    public void AnEmptyMagazineShowsGameOver()
    {
        Start();
        Host.Button("Fire", true);
        Host.Run(7);
        Host.Button("Fire", false);
        // Holding Fire for seven seconds empties the magazine, and one more frame must let the
        // stats show all 50 bullets.
        Host.Step(User.Frame);
        Assert.Equal("50", Game.Text("bullets"));
    }
}

public class ScopeTests
{
    static void Zoomed(bool zoomed)
    {
        // Zoomed means a field of view of 20, the large crosshair and the switch_up texture;
        // unzoomed means 70, the small crosshair and switch_down.
        Assert.Equal(zoomed ? 20 : 70, Camera.main.fieldOfView);
        Assert.Equal(zoomed, (bool)GameObject.Find("crosshair"));
        Assert.Equal(!zoomed, (bool)GameObject.Find("crosshairSmall"));
        Assert.Equal(zoomed ? "switch_up" : "switch_down", Game.Texture("switch"));
    }

    [Fact]
    public void HoldingZZoomsAndTheSwitchTogglesTheViews()
    {
        Game.Start("counterStrike1");
        Host.Key("z", true);
        // The view must follow the key within one frame, and the switch touch must toggle it with
        // no key held.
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
        Game.Start("counterStrike1");
        int seen = Host.Log.Count;
        User.Key("escape");
        // Only log entries after the count taken before the key are searched, so earlier loads are
        // ignored. Escape at the start must not load Infinite, but after five seconds of play it
        // must, with the menu object present.
        Assert.DoesNotContain("LoadLevel Infinite", Host.Log.Skip(seen));
        Game.Play(5);
        User.Key("escape");
        Assert.Equal("LoadLevel Infinite", Host.Log.Last(l => l.StartsWith("LoadLevel ")));
        Assert.NotNull(GameObject.Find("menu"));
    }
}
