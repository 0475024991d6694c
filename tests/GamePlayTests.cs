/*
 * Drives the GamePlay scene with lines in the form Host.Do reads: a method sent to a named object,
 * a key press, or a wait. Each test then checks which objects are shown, health values,
 * Time.timeScale and the saved unlock level. PlayLevel writes Level and LevelUnlock before build
 * index 1 loads, so the scene's scripts read those values when they start. Waits run in 0.1 s
 * frames of scaled time, so while timeScale is 0 the clock stands still even though Update keeps
 * running.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    static void PlayLevel(int level, int unlocked)
    {
        Preferences.Instance.Level = level;
        Preferences.Instance.LevelUnlock = unlocked;
        Load(1);
    }

    [Fact]
    public void LevelStartsAtItsSpawnPoint()
    {
        PlayLevel(2, 2);
        Assert.Equal(Host.Named("Spawn2").transform.position, Host.Named("Player").transform.position);
        Assert.True(Shown("Level2"));
        Assert.False(Shown("Level1"));
        Assert.False(Get<RadarSystem>("Player").enabled);
        Assert.True(Shown("PointImage"));
        // "wait 7" is 70 frames. The point image is expected to be hidden by then.
        Play("wait 7");
        Assert.False(Shown("PointImage"));
        PlayLevel(3, 3);
        // The radar is expected to be off on level 2 and on from level 3.
        Assert.True(Get<RadarSystem>("Player").enabled);
    }

    [Fact]
    public void PauseStopsTimeUntilResumed()
    {
        PlayLevel(3, 3);
        RadarSystem radar = Get<RadarSystem>("Player");
        Play("GameManager btn_pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("GamePlayPanel"));
        Assert.False(radar.enabled);
        Play("GameManager btn_resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        Assert.True(Shown("GamePlayPanel"));
        Assert.True(radar.enabled);
        Play("B");
        Assert.Equal(0f, Time.timeScale);
        Play("N");
        Assert.Equal(1f, Time.timeScale);
        PlayLevel(1, 1);
        // Below level 3, resuming must not switch the radar on.
        Play("GameManager btn_pause", "GameManager btn_resume");
        Assert.False(Get<RadarSystem>("Player").enabled);
    }

    [Fact]
    public void TwoSwordHitsKillANinjaThatLeavesACoinBox()
    {
        Load(1);
        // The hero's sword targets the NinjaAI tag, so touching the hero leaves his health at 100.
        Play("Sword OnTriggerEnter Player");
        Assert.Equal(100f, Get<Player>("Player").health);
        NinjaAI ninja = Get<NinjaAI>("Ninja1");
        Vector3 place = ninja.transform.position;
        Play("Sword OnTriggerEnter Ninja1");
        // 100 − 50 = 50, and the next hit reaches 0, after which the ninja's CharacterController,
        // its Collider, is gone.
        Assert.Equal(50f, ninja.health);
        Assert.NotNull(ninja.GetComponent<Collider>());
        Play("Sword OnTriggerEnter Ninja1");
        Assert.Null(ninja.GetComponent<Collider>());
        // The dead body is expected to stay shown for at least 2.5 s and to be hidden by 3 s.
        // Because GameObject.Find only finds active objects, the coin box found at the body's
        // place must be shown.
        Play("wait 2.5");
        Assert.True(Shown("Ninja1"));
        Play("wait 0.5");
        Assert.False(Shown("Ninja1"));
        Assert.Equal(place, GameObject.Find("CoinBox").transform.position);
    }

    [Fact]
    public void NinjaChasesTheHeroOnceHeEntersItsTrigger()
    {
        Load(1);
        NinjaAI ninja = Get<NinjaAI>("Ninja1");
        Transform hero = Host.Named("Player").transform;
        Vector3 start = ninja.transform.position;
        // Before the hero enters its trigger, the ninja must not move at all.
        Play("wait 1");
        Assert.Equal(start, ninja.transform.position);
        Play("Ninja1 OnTriggerEnter Player", "wait 0.5");
        float distance = Vector3.Distance(hero.position, ninja.transform.position);
        Assert.True(distance < Vector3.Distance(hero.position, start));
        Play("wait 0.5");
        Assert.True(Vector3.Distance(hero.position, ninja.transform.position) < distance);
        Play("wait 4");
        // After 5 s of chasing, the ninja is expected to be within attackRange and playing one of
        // its attack clips.
        Assert.True(Vector3.Distance(hero.position, ninja.transform.position) < ninja.attackRange);
        Assert.Contains(ninja.animation.clip, ninja.attacks);
        Assert.True(ninja.animation.isPlaying);
    }

    [Fact]
    public void CrowdingNinjasTakeTheFreePointsAroundTheHero()
    {
        Load(1);
        GameObject[] points = Get<NinjaAI>("Ninja1").targetArroundPlayer;
        // The four extras stand at x = 0.25 to 1.0, z = 10, and share the same four points, so six
        // ninjas compete for them.
        for (int i = 1; i <= 4; i++)
            Scenes.Ninja("Extra" + i, i * 0.25f, points);
        // The first raw frame runs the new scripts' Start and the second runs their Update, with
        // nothing printed.
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Transform last = Host.Named("Extra4").transform;
        Vector3 waiting = last.position;
        // Two 50-point hits kill Ninja1, and Extra4, which was waiting, is expected to move within
        // 0.5 s.
        Play("Sword OnTriggerEnter Ninja1", "Sword OnTriggerEnter Ninja1", "wait 0.5");
        Assert.NotEqual(waiting, last.position);
    }

    [Fact]
    public void NinjaSwordHurtsTheHeroUntilTheGameIsOver()
    {
        Load(1);
        Player player = Get<Player>("Player");
        Play("Ninja1Sword OnTriggerEnter Player");
        // One 10-point hit: 100 → 90. The Life slider is expected to mirror the health.
        Assert.Equal(90f, player.health);
        Assert.Equal(90f, Get<Slider>("Life").value);
        // Nine more hits take 90 down to 0.
        for (int i = 0; i < 9; i++)
            Play("Ninja1Sword OnTriggerEnter Player");
        Assert.Equal(0f, player.health);
        // The game-over panel is expected only after a delay of up to 1 s, not at once.
        Assert.False(Shown("GameOverPanel"));
        Play("wait 1");
        Assert.True(Shown("GameOverPanel"));
        Assert.False(Shown("GamePlayPanel"));
        Assert.Equal(0f, Time.timeScale);
        Play("GameManager btn_resume", "wait 2");
        Assert.True(Shown("GamePlayPanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CompletingTheHighestLevelUnlocksTheNext()
    {
        PlayLevel(2, 2);
        // Right after touching the level end, the unlock is still 2, and it becomes 3 within 1 s.
        Play("LevelEnd OnTriggerEnter Player");
        Assert.Equal(2, Preferences.Instance.LevelUnlock);
        Play("wait 1");
        Assert.Equal(3, Preferences.Instance.LevelUnlock);
        Assert.True(Shown("LevelCompletePanel"));
        Assert.True(Shown("NextButton"));
        Assert.Equal(0f, Time.timeScale);
        // After N resumes time, a second contact with the level end is expected to leave time
        // running.
        Play("N", "LevelEnd OnTriggerEnter Player", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        // The empty line runs one more frame, so the scene loaded by btn_Next gets its Start call
        // before Level3 is checked.
        Play("GameManager btn_Next", "");
        Assert.True(Shown("Level3"));
        GameObject manager = Host.Named("GameManager");
        Play("GameManager btn_Replay", "");
        Assert.True(Shown("Level3"));
        // Replay rebuilds the scene, so Host.Named finds a new GameManager object.
        Assert.NotSame(manager, Host.Named("GameManager"));
        Play("GameManager btn_MainMenu");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FinishLineCompletesTheLevelAtOnce()
    {
        Load(1);
        // A ninja touching the finish must not complete the level.
        Play("Finish OnTriggerEnter Ninja1");
        Assert.Equal(1f, Time.timeScale);
        Play("Finish OnTriggerEnter Player");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("LevelCompletePanel"));
        Assert.False(Shown("GamePlayPanel"));
    }

    [Fact]
    public void UnlockingStopsBelowTheHighestLevelAndAtSix()
    {
        // Finishing level 1 with 3 already unlocked leaves the unlock at 3.
        PlayLevel(1, 3);
        Play("LevelEnd OnTriggerEnter Player", "wait 1");
        Assert.Equal(3, Preferences.Instance.LevelUnlock);
        Assert.True(Shown("NextButton"));
        PlayLevel(5, 5);
        Play("LevelEnd OnTriggerEnter Player", "wait 1");
        // From level 5 the unlock reaches 6, and NextButton is expected to stay hidden; from level
        // 6 it stays at 6.
        Assert.Equal(6, Preferences.Instance.LevelUnlock);
        Assert.False(Shown("NextButton"));
        PlayLevel(6, 6);
        Play("LevelEnd OnTriggerEnter Player", "wait 1");
        Assert.Equal(6, Preferences.Instance.LevelUnlock);
    }

    [Fact]
    public void BoneHitsGoToTheBodyNamedNinja()
    {
        Engine.Load(1);
        Host.Named("Ninja1").name = "_Ninja";
        GameObject bone = new GameObject("Bone");
        bone.tag = "PlayerBones";
        bone.AddComponent<Collider>();
        // One frame lets the new objects start before the sword's target tag is changed.
        Play("");
        Get<SwordCollision>("Sword").tag = "PlayerBones";
        Play("Sword OnTriggerEnter Bone");
        // The hit on the bone is expected to take 50 off the renamed ninja.
        Assert.Equal(50f, Get<NinjaAI>("_Ninja").health);
    }

    [Fact]
    public void DeadHeroTakesNoDamage()
    {
        Load(1);
        // With isAlive false, a hit from a ninja's sword must leave the hero's health at 100.
        Get<HeroPhysic>("Player").isAlive = false;
        Play("Ninja1Sword OnTriggerEnter Player");
        Assert.Equal(100f, Get<Player>("Player").health);
    }
}
