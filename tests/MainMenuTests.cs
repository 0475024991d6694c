/*
 * These tests load Unity scenes through a host, drive them with typed command lines, and check
 * visible objects, saved preferences and the opened URL. xUnit builds a new GameTest for each
 * test, so the constructor resets registered scenes, PlayerPrefs, the time scale and the opened
 * URL first. Parallel runs are turned off because Preferences.Instance, Time and Application are
 * static state that all tests share. Each test seeds preferences if it needs to, then calls Load,
 * then Play, then asserts with Shown or Get.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the scenes that host/ builds and drives them as a user does, with the start's typed lines.
/// </summary>
public class GameTest
{
    public GameTest()
    {
        Scenes.Register();
        // Wipes saved values so that counters and unlocks from an earlier test do not carry over
        // into this one.
        PlayerPrefs.DeleteAll();
        // Resets the time scale in case an earlier scene left time paused or scaled.
        Time.timeScale = 1;
        Application.openedURL = null;
    }

    protected static void Load(int scene)
    {
        Engine.Load(scene);
        Play("");
    }

    protected static void Play(params string[] lines)
    {
        foreach (string line in lines)
            Host.Do(line);
    }

    protected static bool Shown(string name)
    {
        // GameObject.Find returns only active objects, so this reports whether the named object is
        // active in the hierarchy.
        return GameObject.Find(name) != null;
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Host.Named(name).GetComponent<T>();
    }
}

public class MainMenuTests : GameTest
{
    [Fact]
    public void MainMenuCountsTheVisitAndSwitchesPanels()
    {
        Load(0);
        // After one load from cleared prefs, the visit counter reads 1.
        Assert.Equal(1, Preferences.Instance.RateUs);
        Play("MenuManager btn_Play");
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("MainMenu"));
        Play("LevelSelection btn_back", "MenuManager btn_Exit");
        Assert.True(Shown("ExitPanel"));
        Play("MenuManager btn_Exit_No");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("ExitPanel"));
        // On the main menu, Escape opens the same exit panel as btn_Exit.
        Play("Escape");
        Assert.True(Shown("ExitPanel"));
        Play("MenuManager btn_Rate_Us");
        Assert.Equal(WCSdk.Instance.RateUsURL(), Application.openedURL);
        Play("wait 3");
        Animation ninja = Get<Animation>("MenuNinja");
        Assert.Equal("idle", ninja.clip.name);
        Assert.True(ninja.isPlaying);
    }
}

public class MenuJobTests : GameTest
{
    [Fact]
    public void ThirdVisitAsksForARating()
    {
        // Two earlier visits are seeded, so this load is the third and shows the rating panel in
        // place of the main menu.
        Preferences.Instance.RateUs = 2;
        Load(0);
        Assert.True(Shown("RateUsPanel"));
        Assert.False(Shown("MainMenu"));
        Play("MenuManager btn_rate_yes");
        Assert.Equal(WCSdk.Instance.RateUsURL(), Application.openedURL);
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("RateUsPanel"));
    }

    [Fact]
    public void SwordShopSellsAndSelectsSwords()
    {
        // A score of 1800 buys the 1500 sword and leaves 300. The next sword then fails with
        // NoMoney, and the score stays at 300.
        Preferences.Instance.Score = 1800;
        Load(0);
        Play("SwordSelection SetActive true", "SwordSelection btnNext");
        Assert.Equal("$ 1500", Get<Text>("Price").text);
        Assert.Equal(45f, Get<Slider>("Damage").value);
        Assert.True(Shown("BtnUnlock"));
        Assert.False(Shown("BtnPlay"));
        Play("SwordSelection unLock");
        Assert.Equal(300, Preferences.Instance.Score);
        Assert.True(Shown("BtnPlay"));
        Play("SwordSelection btnNext", "SwordSelection unLock");
        Assert.True(Shown("NoMoney"));
        Play("wait 2");
        Assert.False(Shown("NoMoney"));
        Assert.Equal(300, Preferences.Instance.Score);
        // Next then Prev returns to the owned Sword2, and choosing it to play stores 3.
        Play("SwordSelection btnNext", "SwordSelection btnPrev");
        Assert.True(Shown("Sword2"));
        Play("SwordSelection play");
        Assert.Equal(3, Preferences.Instance.SwordSelected);
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("SwordSelection"));
        Play("SwordSelection mianmenu");
        Assert.True(Shown("MainMenu"));
        // Going back to the main menu puts the main camera at the menu camera's position and
        // rotation.
        Transform camera = Host.Named("MainCamera").transform, menuCamera = Host.Named("MainMenuCam").transform;
        Assert.Equal(menuCamera.position, camera.position);
        Assert.Equal(menuCamera.rotation, camera.rotation);
    }

    [Fact]
    public void LevelSelectionOpensUnlockedLevels()
    {
        // With 3 unlocked, levels 1 to 3 are enabled with no padlock, and levels 4 to 6 are
        // disabled with a padlock sprite showing.
        Preferences.Instance.LevelUnlock = 3;
        Load(0);
        Play("MenuManager btn_Play");
        for (int level = 1; level <= 6; level++)
        {
            Button button = Get<Button>("Level" + level);
            Transform padlock = button.transform.FindChild("lock");
            Assert.Equal(level <= 3, button.enabled);
            Assert.Equal(level > 3, padlock.gameObject.activeSelf);
            Assert.Equal(level > 3, padlock.GetComponent<Image>().sprite != null);
        }
        Play("LevelSelection btn_back");
        Assert.True(Shown("MainMenu"));
        // Picking level 2 stores it and loads scene 1, which holds GameManager.
        Play("MenuManager btn_Play", "LevelSelection SelectLevelPress 2");
        Assert.Equal(2, Preferences.Instance.Level);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("GameManager"));
    }
}
