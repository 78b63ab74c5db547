using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class InfiniteTests
{
    static GameObject Find(string name) => GameObject.Find(name);
    static GameObject Gun(int n) => Find("Sniper_" + n);
    static void Send(int n, string message, object value, int times = 1)
    {
        for (int i = 0; i < times; i++) Gun(n).SendMessage(message, value);
    }
    static Component Sniper(int n) => Gun(n).GetComponent(Scenes.Script("Sniper" + n));
    // A count of the gun, static but for Sniper6's spiderCount.
    static int Stat(Component gun, string name) => (int)gun.GetType().GetField(name).GetValue(gun);
    static void WalkTo(string enemy, float distance) =>
        GameObject.FindWithTag("Player").transform.position = Find(enemy).transform.position - new Vector3(0, 0, distance);

    // Job 12: the speaker shows sound on at start, clicks and mutes; play opens the mode chooser;
    // a stored levelToLoad opens that mission or survival.
    [Theory]
    [InlineData(typeof(MainScreen))]
    [InlineData(typeof(MainScreenGeneral))]
    [InlineData(typeof(Menu3D))]
    public void MenuTogglesSoundPlaysAndOpensTheStoredLevel(Type menu)
    {
        Game.Infinite(menu);
        Assert.Equal("spkrSelector_down", Game.Texture("spkr"));
        User.Touch("spkr");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("spkrSelector_up", Game.Texture("spkr"));
        Assert.Single(Find("menu").audio.oneShots);
        if (menu != typeof(Menu3D)) User.Touch("play");
        else User.Click("Play");
        Assert.NotNull(Find("playMod"));
        if (menu == typeof(Menu3D))
        {
            // More opens the store and Exit quits; survival then runs on under the menu, which stays on.
            int logged = Host.Log.Count;
            User.Click("More");
            User.Click("Exit");
            User.Touch("survival");
            Host.Step(User.Frame);
            var log = Host.Log.Skip(logged).ToList();
            Assert.Contains(log, l => l.StartsWith("OpenURL market://"));
            Assert.Contains("Application.Quit", log);
            Assert.DoesNotContain(log, l => l.Contains("Exception"));
            // A relaunch with the sound muted keeps the listener silent.
            AudioListener.volume = 1;
            Host.Load("Infinite");
            Host.Step(User.Frame);
            Assert.Equal(0, AudioListener.volume);
        }
        Game.Open(6);
        Assert.NotNull(Find("level6"));
        Assert.Null(Find("menu"));
        Assert.Equal(-2, PlayerPrefs.GetInt("levelToLoad"));
        Game.Open(-1);
        Assert.NotNull(Find("Survival"));
    }

    // Job 13
    [Fact]
    public void ModeChooserOpensMissionListAndSurvival()
    {
        Game.Infinite();
        User.Touch("play");
        User.Touch("missions");
        Assert.NotNull(Find("levelScreen"));
        Assert.Null(Find("playMod"));
        User.Key("escape");
        Assert.NotNull(Find("menu"));
        User.Touch("play");
        User.Touch("survival");
        Assert.NotNull(Find("Survival"));
        Assert.NotNull(Find("survivalPause"));
        Assert.Equal(Find("Survival").transform, Camera.main.transform.parent);
    }

    // Job 14
    [Fact]
    public void MissionListLocksPastUnlockedAndAPickOpensTheMission()
    {
        Game.Infinite();
        PlayerPrefs.SetInt("unlocked", 5);
        User.Touch("play");
        User.Touch("missions");
        Host.Step(User.Frame);
        Assert.Equal("mission6", Game.Texture("mission6"));
        Assert.Equal("locked", Game.Texture("mission7"));
        User.Click("mission7");
        Assert.Equal(0, PlayerPrefs.GetInt("levelToLoad"));
        User.Click("mission6");
        Host.Step(User.Frame);
        Assert.NotNull(Find("level6"));
        Assert.NotNull(Find("briefing"));
    }

    // Job 15: each mission's briefing class.
    [Theory]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    public void BriefingStartShowsTheGame(int n)
    {
        Game.Infinite();
        Game.Open(n);
        Assert.Null(Find("Game"));
        User.Touch("startMission");
        Assert.Null(Find("briefing"));
        Assert.NotNull(Gun(n));
    }

    // Job 16, mission 5: the timer runs, a chaser hurts the player, shots kill and count.
    [Fact]
    public void Mission5TimerRunsChaserHurtsShotsKillAndCount()
    {
        Game.Play(5);
        Host.Run(2);
        Assert.True(Sniper5.seconds > 0);
        WalkTo("Zombie1", 2.5f);
        Host.Run(0.5f);
        Assert.True(Sniper5.health < 100);
        Assert.Equal("Health : " + Sniper5.health + "%", Game.Text("lives"));
        Game.Shoot("Zombie1");
        Assert.Null(Find("Zombie1"));
        Assert.Equal(1, Sniper5.zombCount);
        Assert.Equal("Zombies : 1", Game.Text("zombiesKilled"));
        Assert.NotNull(Find("sco"));
        Game.Shoot("Spider1");
        Assert.Null(Find("Spider1"));
        Assert.Equal("Spiders : 1", Game.Text("spidersKilled"));
    }

    // The guns send a float damage, so every mission's zombies and spiders die to a shot (the
    // head where head shots count); a shot into the sky counts as a miss.
    [Theory]
    [InlineData(6, "Zombie1")]
    [InlineData(7, "Head1")]
    [InlineData(8, "Head1")]
    [InlineData(9, "Zombie1")]
    [InlineData(10, "Zombie1")]
    public void ShotsKillEachMissionsEnemies(int n, string aim)
    {
        Game.Play(n);
        Game.Shoot(aim);
        Assert.Null(Find("Zombie1"));
        if (n < 10)
        {
            Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(0, 1, 1));
            User.Fire();
            Host.Run(0.1f);
            Assert.Equal(50, Stat(Sniper(n), "accuracy"));
        }
        if (!Find("Spider1")) return;
        Game.Shoot("Spider1");
        Assert.Null(Find("Spider1"));
    }

    // Fire held on an empty magazine clicks every 0.2 s, not on each frame.
    [Fact]
    public void EmptyMagazineClicksAtItsPace()
    {
        Game.Play(9);
        GameObject.FindWithTag("Player").transform.position = new Vector3(0, 0, -100);
        ((AudioClip)Sniper(9).GetType().GetField("soundEmpty").GetValue(Sniper(9))).length = 0.5f;
        Host.Button("Fire", true);
        Host.Run(55.5f, 0.11f);
        Host.Run(1);
        Host.Button("Fire", false);
        Assert.InRange(Host.Objects.Count(g => g.name == "One shot audio"), 1, 4);
    }

    // Each chaser and beast hurts its own mission's gun once the player is close.
    [Theory]
    [InlineData(5, "Spider1")]
    [InlineData(6, "Zombie1")]
    [InlineData(7, "Zombie1")]
    [InlineData(7, "Spider1")]
    [InlineData(8, "Zombie1")]
    [InlineData(9, "Spider1")]
    [InlineData(10, "Spider1")]
    public void EnemiesHurtTheirMissionsGun(int n, string enemy)
    {
        Game.Play(n);
        WalkTo(enemy, 1);
        Host.Run(2.5f);
        Assert.True(n == 10 ? Sniper10.life < 3 : Stat(Sniper(n), "health") < 100);
    }

    // What each gun does with the AddScore values its enemies send: 200 a zombie, 150 a spider,
    // 100 a zombie hit on the body.
    [Theory]
    [InlineData(5, 200, 1, 0, false)]
    [InlineData(5, 150, 0, 1, false)]
    [InlineData(6, 200, 1, 0, false)]
    [InlineData(6, 150, 0, 0, true)]
    [InlineData(7, 200, 1, 0, false)]
    [InlineData(7, 100, 0, 0, true)]
    [InlineData(7, 150, 0, 1, false)]
    [InlineData(8, 200, 1, 0, false)]
    [InlineData(8, 100, 0, 0, false)]
    [InlineData(8, 150, 0, 0, true)]
    [InlineData(9, 200, 1, 0, false)]
    [InlineData(9, 150, 0, 1, false)]
    public void GunsCountTheScoresTheirEnemiesSend(int n, int score, int zombies, int spiders, bool fails)
    {
        Game.Play(n);
        var gun = Sniper(n);
        int z = Stat(gun, "zombCount"), s = Stat(gun, "spiderCount");
        Send(n, "AddScore", score);
        Host.Run(2);
        Assert.Equal((zombies, spiders, fails), (Stat(gun, "zombCount") - z, Stat(gun, "spiderCount") - s, Find("failed") != null));
    }

    // Missions 5-8 fail when their time runs out; mission 9 has no limit. The player stands out of
    // the enemies' reach.
    [Theory]
    [InlineData(5, 180)]
    [InlineData(6, 120)]
    [InlineData(7, 180)]
    [InlineData(8, 180)]
    [InlineData(9, 0)]
    public void MissionsFailWhenTheirTimeRunsOut(int n, int limit)
    {
        Game.Play(n);
        GameObject.FindWithTag("Player").transform.position = new Vector3(0, 0, -100);
        Host.Run(limit == 0 ? 300 : limit - 3, 1);
        Assert.Null(Find("failed"));
        Host.Run(6, 1);
        Assert.Equal(limit > 0, Find("failed") != null);
    }

    // Job 17: mission 6 completes with ten zombies; the screen shows the stats, raises
    // "unlocked", and next opens mission 7.
    [Fact]
    public void Mission6CompletesAndNextOpensMission7()
    {
        Game.Play(6);
        Send(6, "AddScore", 200, 10);
        Host.Run(3);
        Assert.EndsWith(" 10", Game.Text("zombText"));
        Assert.Equal(6, PlayerPrefs.GetInt("unlocked"));
        User.Touch("next");
        Assert.Equal(7, PlayerPrefs.GetInt("levelToLoad"));
        Host.Step(User.Frame);
        Assert.NotNull(Find("level7"));
    }

    // The complete screens raise "unlocked" to their mission, never lower it, and next asks for the
    // mission after; a replay counts from zero.
    [Theory]
    [InlineData(5, 10, 10, 0, 5)]
    [InlineData(7, 10, 10, 9, 9)]
    [InlineData(9, 0, 12, 3, 9)]
    public void CompleteScreensOnlyRaiseUnlockedAndReplaysCountFromZero(int n, int zombies, int spiders, int before, int after)
    {
        Game.Play(n);
        PlayerPrefs.SetInt("unlocked", before);
        Send(n, "AddScore", 200, zombies);
        Send(n, "AddScore", 150, spiders);
        Host.Run(3);
        Assert.NotNull(Find("complete"));
        Assert.Equal(after, PlayerPrefs.GetInt("unlocked"));
        User.Touch("next");
        Assert.Equal(n + 1, PlayerPrefs.GetInt("levelToLoad"));
        Game.Play(n);
        Send(n, "AddScore", 200, zombies);
        Send(n, "AddScore", 150, spiders - 1);
        Host.Run(3);
        Assert.Null(Find("complete"));
    }

    // Mission 8 completes at its time limit once ten zombies fell to head shots; a replay starts over.
    [Fact]
    public void Mission8CompletesAtItsTimeLimitAndAReplayStartsOver()
    {
        Game.Play(8);
        for (int i = 1; i <= 10; i++) Game.Shoot("Head" + i);
        Assert.Equal(10, Sniper8.zombCount);
        Host.Run(182, 1);
        Assert.NotNull(Find("complete"));
        User.Key("escape");
        Game.Play(8);
        Host.Run(4);
        Assert.Null(Find("complete"));
        Assert.Null(Find("failed"));
    }

    // Job 18: mission 6 fails at no health; replay stores 6 and reopens it.
    [Fact]
    public void Mission6FailsAndReplayReopensIt()
    {
        Game.Play(6);
        Send(6, "lifeLose", null, 5);
        Host.Run(3);
        Assert.Equal(0, Time.timeScale);
        User.Touch("replay");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(6, PlayerPrefs.GetInt("levelToLoad"));
        Host.Step(User.Frame);
        Assert.NotNull(Find("level6"));
    }

    // Each failed screen's replay stores its own level, which the reloaded menu opens.
    [Theory]
    [InlineData(typeof(MissionFailedMenu), 1)]
    [InlineData(typeof(missionlFailed), 2)]
    [InlineData(typeof(missionlFailed_3), 3)]
    [InlineData(typeof(missionlFailed_4), 4)]
    [InlineData(typeof(LevelFailedMenu), 5)]
    [InlineData(typeof(MissionFailed2), 7)]
    [InlineData(typeof(MissionFailed3), 8)]
    [InlineData(typeof(MissionFailed4), 9)]
    [InlineData(typeof(missionlFailed_10), 10)]
    [InlineData(typeof(LevelFailed), -1)]
    public void FailedScreensReplayTheirLevel(Type screen, int level)
    {
        Game.Infinite();
        Game.Open(level);
        var failed = Find(level < 0 ? "Survival" : "level" + level).transform.Find("failed").gameObject;
        Assert.NotNull(failed.GetComponent(screen));
        failed.active = true;
        Host.Step(User.Frame);
        User.Touch("replay");
        Assert.Equal(level, PlayerPrefs.GetInt("levelToLoad"));
        Host.Step(User.Frame);
        Assert.NotNull(Find(level < 0 ? "Survival" : "level" + level));
    }

    // Job 19: pause freezes the mission timer, resume goes on, home returns to the menu.
    [Fact]
    public void PauseFreezesResumesAndGoesHome()
    {
        Game.Play(5);
        User.Click("pause");
        Assert.Equal(0, Time.timeScale);
        int seconds = Sniper5.seconds;
        Host.Run(2);
        Assert.Equal(seconds, Sniper5.seconds);
        User.Touch("resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("paused"));
        User.Click("pause");
        User.Touch("home");
        Host.Step(User.Frame);
        Assert.NotNull(Find("menu"));
        Assert.Null(Find("level5"));
    }

    // Job 20: mission 10's kills add to the score with a popup and keep the best, which its
    // failed screen shows; survival shows "best".
    [Fact]
    public void ScoresPopUpAndTheBestIsShown()
    {
        Game.Play(10);
        Game.Shoot("Zombie1");
        Assert.Equal("+200", Game.Text("sco"));
        Send(10, "AddScore", 150);
        Assert.Equal("Score : 350", Game.Text("scoreGUI"));
        Send(10, "LifeLose", null, 3);
        Host.Run(2);
        Assert.Equal("Best Score : 350", Game.Text("best10"));
        PlayerPrefs.SetInt("best", 700);
        Game.Open(-1);
        Assert.Equal("Best Score : 700", Game.Text("best"));
    }
}
