/*
 * Plays the soldier missions through the test host: firing, enemy alerts, health and med kits, the
 * win and game-over panels with their stats, pause, sitting and the ammo limit. Each test starts a
 * scene, acts through User touches or the Shoot helper with short host runs, and then reads static
 * counters, on-screen text, textures and PlayerPrefs. The tests treat an enemy's EnemyFire being
 * enabled as the sign that the enemy is alerted.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class SoldierTests
{
    // Starts a soldier level with the sound off, so that the first shot near an enemy starts no radio
    // call.
    static void Start(string scene)
    {
        Game.Start(scene);
        PlayerPrefs.SetInt("ON", 1);
    }

    /// <summary>
    /// Every shot in this class goes through here, so changing the 0.2 argument changes every shot
    /// below.
    /// </summary>
    static void Shoot(string target) => Game.Shoot(target, 0.2f);

    static bool Shown(string name) => GameObject.Find(name);
    static EnemyFire Fire(string enemy) => GameObject.Find(enemy).GetComponent<EnemyFire>();

    [Fact]
    public void GunKillsWhatItHitsAlertsTheRestAndWinsAtTheLevelsKillCount()
    {
        Start("counterStrike7");
        User.Aim("Enemy1");
        User.Touch("fire");
        Host.Run(0.2f);
        // A single touch of fire while aiming at Enemy1 must spend one round, taking the ammo text
        // from 50 to 49.
        Assert.Equal("49", Game.Text("ammo"));
        Assert.True(Enemy1.done1);
        Assert.True(Fire("Enemy7").enabled);
        Shoot("Enemy1");
        // Enemy1 is hit twice but the counter must read 1, so a second hit on an enemy that is
        // already dead must not count again.
        Assert.Equal(1, SniperMan7.killing7);
        foreach (var e in new[] { "Enemy2", "Enemy6", "Enemy7" }) Shoot(e);
        Host.Run(2);
        // Four kills are not enough: the win panel must still be hidden after two seconds, and it
        // may appear only after the fifth kill and a 1.5 second run.
        Assert.False(Shown("Win"));
        Shoot("Enemy5");
        Host.Run(1.5f);
        Assert.True(Shown("Win"));
        // Worked numbers: the touch plus five Shoot calls fire 6 rounds and kill 5 enemies, and
        // winning counterStrike7 must set both the reached and the unlocked mission to 7.
        Assert.Equal(new[] { 6, 5, 7, 7 }, new[] { "bulletUsed", "killed", "counterStrike", "unlocked" }.Select(k => PlayerPrefs.GetInt(k)));
    }

    [Fact]
    public void WithTheSoundOnTheFirstHitKillsAtOnceAlertsTheRestAndTheRadioComesLater()
    {
        // Calls Game.Start directly, so the sound pref is left as the scene has it, unlike the
        // Start helper.
        Game.Start("counterStrike6");
        Shoot("Enemy1");
        Assert.True(Enemy1.done1);
        Assert.True(Fire("Enemy7").enabled);
        // The radio object must be absent at the moment of the kill and present within the next
        // two seconds.
        Assert.False(Shown("bg_Music1"));
        Host.Run(2);
        Assert.True(Shown("bg_Music1"));
    }

    [Fact]
    public void WinningMissionElevenKeepsAHigherUnlock()
    {
        Start("counterStrike11");
        // Setting unlocked above 11 checks that winning mission 11 never lowers it: the saved
        // value must stay 13.
        PlayerPrefs.SetInt("unlocked", 13);
        foreach (var e in new[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6" }) Shoot(e);
        Assert.Equal(13, PlayerPrefs.GetInt("unlocked"));
    }

    [Fact]
    public void EnemiesPatrolTurnOnTheAlarmShootAndDieOnAHit()
    {
        Start("counterStrike11");
        var enemy1 = GameObject.Find("Enemy1").transform;
        Host.Run(1.5f);
        // Enemy1 must reach its first waypoint after 1.5 seconds and its second after six more;
        // Unity's Vector3 == treats very small differences as equal.
        Assert.True(enemy1.position == GameObject.Find("Enemy1 point1").transform.position);
        Host.Run(6);
        Assert.True(enemy1.position == GameObject.Find("Enemy1 point2").transform.position);
        Shoot("wall");
        // A shot into the wall alerts Enemy4 and Enemy5 but not Enemy1, so in this level an alert
        // reaches only some of the enemies.
        Assert.True(Fire("Enemy4").enabled && Fire("Enemy5").enabled);
        Assert.False(Fire("Enemy1").enabled);
        Assert.Equal("StandingFire", GameObject.Find("Enemy4").animation.playing);
        Host.Run(2);
        Assert.True(Nplayer_Health.curHealth < 100);
        Shoot("Enemy2");
        var player = GameObject.FindWithTag("Player").transform.position - enemy1.position;
        Assert.True(enemy1.GetComponent<HeadLookController>().enabled);
        // After Enemy2 dies, Enemy1 must turn on its head controller and face the player on the
        // ground plane. The y offset is dropped, and a dot product above 0.999 allows at most
        // about 2.6 degrees of error.
        Assert.True(Vector3.Dot(enemy1.forward, new Vector3(player.x, 0, player.z).normalized) > 0.999f);
        Shoot("Enemy1");
        Assert.Equal("Take 001", enemy1.animation.playing);
        Assert.False(Fire("Enemy1").enabled || enemy1.GetComponent<HeadLookController>().enabled);
        // Enemy2 and Enemy1 make two kills, on both the level counter and the saved kill count.
        Assert.Equal(2, NSniperMan.killingN1);
        Assert.Equal(2, PlayerPrefs.GetInt("killed"));
    }

    [Fact]
    public void EnemyFireHurtsTheMedKitHealsAndDeathShowsGameOver()
    {
        Start("counterStrike12");
        Shoot("wall");
        Host.Run(3);
        Assert.True(Nplayer_Health2.curHealth < 100);
        User.Touch("medkit");
        // The med kit must restore exactly 100 and leave one kit on screen.
        Assert.Equal(100, Nplayer_Health2.curHealth);
        Assert.Equal("1", Game.Text("kits"));
        // With no further shots from the test, 30 seconds of enemy fire must end in game over,
        // with the player object removed and one injury shown.
        Host.Run(30);
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("NSniperMan2"));
        Assert.Equal("1", Game.Text("injuries"));
    }

    [Fact]
    public void WinShowsTheStatsReplaysQuitsAndNextOpensTheNextMission()
    {
        Start("counterStrike2");
        // The 61 second wait before the two kills makes the duration on the win panel read 1 : 1.
        Host.Run(61);
        Shoot("Enemy3");
        Shoot("Enemy4");
        Host.Run(1);
        Assert.Equal(new[] { "2", "0", "2", "1 : 1" }, new[] { "bullets", "injuries", "killings", "duration" }.Select(Game.Text));
        Assert.Equal("Next", GameObject.Find("next").animation.playing);
        User.Touch("replay");
        // Replay reloads the same scene, so the host's load log is checked instead of the scene
        // name.
        Assert.Equal("LoadLevel counterStrike2", Host.Log.Last(l => l.StartsWith("LoadLevel ")));
        Assert.False(Shown("Win"));
        Shoot("Enemy3");
        Shoot("Enemy4");
        User.Touch("quit");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Start("counterStrike2");
        Shoot("Enemy3");
        Shoot("Enemy4");
        User.Touch("next");
        Host.Run(1);
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        // After next, the selection screen must show mission 3, not mission 2, the mission just
        // won.
        Assert.True(Shown("mission3") && !Shown("mission2"));
    }

    [Fact]
    public void GameOverShowsTheStatsReplaysAndQuits()
    {
        Start("counterStrike2");
        Shoot("wall");
        Host.Run(20);
        Assert.True(Shown("GameOver"));
        // SniperMan2 must be hidden while the game-over panel shows, and shown again after replay.
        Assert.False(Shown("SniperMan2"));
        Assert.Equal(new[] { "1", "0", "0" }, new[] { "bullets", "injuries", "killings" }.Select(Game.Text));
        User.Touch("replay");
        Assert.False(Shown("GameOver"));
        Assert.True(Shown("SniperMan2"));
        Shoot("wall");
        Host.Run(20);
        User.Touch("quit");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Win2AndGameOver2GoBackToMissionOne()
    {
        // Mission 1 uses the Win2 and GameOver2 panels, and this test uses the replay and quit
        // buttons on both.
        Start("counterStrike1");
        Shoot("Enemy1");
        Host.Run(1.5f);
        Assert.Equal("1", Game.Text("killings"));
        User.Touch("replay");
        Assert.Equal("LoadLevel counterStrike1", Host.Log.Last(l => l.StartsWith("LoadLevel ")));
        Assert.False(Shown("Win2"));
        Shoot("wall");
        Host.Run(20);
        Assert.Equal("0", Game.Text("killings"));
        User.Touch("quit");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void PausePausesResumesReplaysAndQuits()
    {
        Start("counterStrike1");
        var enemy = GameObject.Find("Enemy1").transform;
        User.Touch("pause");
        Host.Run(1);
        var at = enemy.position;
        Host.Run(1);
        // The check comes after a further second of running: with the time scale at 0, the enemy
        // must not move at all.
        Assert.True(Time.timeScale == 0 && Pause.isPaused);
        Assert.True(enemy.position == at);
        User.Touch("pause");
        // A second pause touch while paused must put the up texture back on the button; play
        // resumes only through the resume button.
        Assert.Equal("pause_up", Game.Texture("pause"));
        User.Touch("resume");
        Assert.True(Time.timeScale == 1 && !Pause.isPaused && !Shown("resume"));
        User.Touch("pause");
        User.Touch("resume");
        Host.Run(1);
        Assert.True(Time.timeScale == 1 && !Pause.isPaused);
        User.Touch("pause");
        Host.Run(1);
        User.Touch("replay");
        Assert.Equal("LoadLevel counterStrike1", Host.Log.Last(l => l.StartsWith("LoadLevel ")));
        // Replay from the paused state must set the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
        User.Touch("pause");
        Host.Run(1);
        User.Touch("quit");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void SittingStopsTheDamageAndStandingBringsItBack()
    {
        Start("counterStrike1");
        User.Touch("sit");
        Assert.Equal("sit_down", Game.Texture("sit"));
        Shoot("wall");
        // While sitting, ten seconds of alerted fire must leave health at exactly 100, and after
        // standing, five seconds of fire must hurt.
        Host.Run(10);
        Assert.Equal(100, player_Health1.curHealth);
        User.Touch("sit");
        Assert.Equal("sit_up", Game.Texture("sit"));
        Host.Run(5);
        Assert.True(player_Health1.curHealth < 100);
    }

    [Fact]
    public void MedKitHealsOnlyAHurtPlayerAndOnlyTwice()
    {
        Start("counterStrike1");
        User.Touch("medkit");
        // A touch at full health must not spend a kit, so the count stays at 2.
        Assert.Equal("2", Game.Text("kits"));
        Shoot("wall");
        for (int kit = 1; kit <= 3; kit++)
        {
            Host.Run(4);
            User.Touch("medkit");
            // Worked: in the first two rounds the player is hurt and healed back to 100. The third
            // round finds no kit left, so health stays below 100, and the kits text and kitUsed
            // end at 0 and 2.
            Assert.Equal(kit < 3, player_Health1.curHealth == 100);
        }
        Assert.Equal("0", Game.Text("kits"));
        Assert.Equal(2, PlayerPrefs.GetInt("kitUsed"));
    }

    [Fact]
    public void AnEmptyMagazineEndsTheMissionUnlessItsLastShotWins()
    {
        Start("counterStrike1");
        User.Touch("sit");
        // Sitting first, as in the sitting test, keeps enemy fire from costing health during the
        // 50 shots; the 50th shot, the last round, hits Enemy3 and must win rather than end the
        // mission.
        for (int shot = 1; shot <= 50; shot++) Shoot(shot < 50 ? "wall" : "Enemy3");
        Host.Run(2);
        Assert.True(Shown("Win2") && !Shown("GameOver2"));
        Start("counterStrike1");
        User.Touch("sit");
        for (int shot = 1; shot <= 50; shot++) Shoot("wall");
        Assert.Equal("0", Game.Text("ammo"));
        Assert.False(Shown("GameOver2"));
        // An empty magazine must not show game over at once: it appears only after a 1.5 second
        // run, and the bullet stat then reads all 50.
        Host.Run(1.5f);
        Assert.True(Shown("GameOver2"));
        Assert.Equal("50", Game.Text("bullets"));
    }
}
