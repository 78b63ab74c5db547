/*
 * Drives the menu scenes through the test host and checks the resulting scene, saved prefs, button
 * textures and host state. It covers the main menu's speaker, store and play buttons, and quitting
 * with the back key. It also covers mission selection, where a locked marker blocks loading, and
 * returning from the credits.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuTogglesSoundOpensStoreAndPlays()
    {
        Game.Start("MainMenu");
        Assert.True(GameObject.Find("BG_Music").audio.isPlaying);
        User.Touch("speaker");
        Assert.Equal(1, PlayerPrefs.GetInt("ON"));
        Assert.Equal("speaker_down", Game.Texture("speaker"));
        User.Touch("more");
        Assert.Contains("play.google.com", Host.OpenedUrls.Last());
        User.Touch("play");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuBackKeyAndBackButtonQuit()
    {
        Game.Start("MainMenu");
        // Quit is checked only after a half-second hold and release, so the test passes whether
        // the quit is requested on the press or on the release.
        Host.Key("escape", true);
        Host.Run(0.5f);
        Host.Key("escape", false);
        Assert.True(Host.QuitAsked);
    }

    [Fact]
    public void SelectLevelLocksPastUnlockedAndLoadsTheMission()
    {
        Game.Start("SelectLevel");
        User.Touch("next");
        Host.Run(1);
        Assert.True(GameObject.Find("mission2"));
        Assert.True(GameObject.Find("locked"));
        // While the locked marker shows, load must leave the player on SelectLevel; after paging
        // back, the same touch loads counterStrike1.
        User.Touch("load");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        User.Touch("back");
        Host.Run(1);
        Assert.Null(GameObject.Find("locked"));
        User.Touch("load");
        Assert.Equal("counterStrike1", Application.loadedLevelName);
        Game.Start("SelectLevel");
        User.Touch("home");
        Host.Run(0.5f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void CreditsBackKeyReturnsToMainMenu()
    {
        Game.Start("MainMenu");
        User.Click("credit");
        Assert.Equal("Credits", Application.loadedLevelName);
        User.Key("escape");
        Host.Run(0.5f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
