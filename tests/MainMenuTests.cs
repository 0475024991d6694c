using UnityEngine;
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
        PlayerPrefs.DeleteAll();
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
        Assert.Equal(1, Preferences.Instance.RateUs);
        Play("MenuManager btn_Play");
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("MainMenu"));
        Play("LevelSelection btn_back", "MenuManager btn_Exit");
        Assert.True(Shown("ExitPanel"));
        Play("MenuManager btn_Exit_No");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("ExitPanel"));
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
