/*
 * Runs one gameplay scene from start to end. On start it resets time and audio, shows the point
 * image for seven seconds and caches the player. Each frame it checks the player's health and
 * starts a delayed game-over the first time health reaches zero. A separate public entry starts
 * the delayed level-complete routine. Both routines wait one second, turn off the radar, freeze
 * time, swap UI panels, pause audio and call the SDK, while the buttons reload the scene or toggle
 * pause.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	
	 GameObject[] Enemy;

    public GameObject LevelComplete;
    public GameObject GamePlay;

    public GameObject GameOver;
    public GameObject pausePanel;
    public GameObject nextButton;
    public GameObject PointImage;
    bool isLevelComplete;
    /// <summary>
    /// Starts true and is cleared after the first game-over, so GameOverFunc runs once per scene
    /// even though health stays at or below zero on every later frame.
    /// </summary>
    bool isDead = true;
    public static GameObject player;

	// Use this for initialization
    void Start()
    {
        // Levels 1 and 2 play without radar; btn_resume uses the matching Level > 2 test when it
        // turns the radar back on.
        if (Preferences.Instance.Level <= 2)
            GameObject.Find("Player").GetComponent<RadarSystem>().enabled = false;


		// Scene reloads do not reset Time.timeScale or AudioListener.pause, and the pause,
		// game-over and level-complete paths leave them at 0 and paused.
		Time.timeScale = 1;
		AudioListener.pause = false;
        PointImage.SetActive(true);
        StartCoroutine(wait());
        player = GameObject.FindGameObjectWithTag("Player");

        WCSdk.Instance.LogScreen("Playing Level : " + Preferences.Instance.Level);
	}
	
	// Update is called once per frame
	void Update () {
        Enemy = GameObject.FindGameObjectsWithTag("NinjaAI");
        Debug.Log("Enemy Remains = " + Enemy);
        Debug.Log("Enemy : " + Enemy.Length);
        
        if (player.GetComponent<Player>().health <= 0 && isDead == true)
        {
            GameOverFunc();
            isDead = false;
        }
	}

    public void btn_Next()
    {
        // The same scene is reloaded, and levelManager reads the new Level on start to pick the
        // spawn point and level object.
        Preferences.Instance.Level++;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void btn_MainMenu()
    {
        Application.LoadLevel("MainMenu");
    }

    public void btn_Replay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void btn_pause()
    {
        Time.timeScale = 0f;
        GamePlay.SetActive(false);
        pausePanel.SetActive(true);

        player.GetComponent<RadarSystem>().enabled = false;
        WCSdk.Instance.ShowSequence(2);
    }

    public void btn_resume()
    {
        Time.timeScale = 1;
        GamePlay.SetActive(true);
        pausePanel.SetActive(false);
        player.GetComponent<RadarSystem>().enabled = Preferences.Instance.Level > 2;

    }

    public void GameOverFunc()
    {
        StartCoroutine(waitGameOver());
    }

    public void levelComplete()
    {
        StartCoroutine(waitlevelComplete());
    }

    IEnumerator waitlevelComplete()
    {
        Debug.Log("Level Complete");
        // WaitForSeconds runs on scaled time, so this one-second delay must finish before
        // timeScale is set to 0 below.
        yield return new WaitForSeconds(1f);

        // Unlocks a new level only when the player finishes the highest unlocked level, up to 6;
        // for example, finishing level 3 with LevelUnlock 3 raises it to 4, but replaying level 2
        // changes nothing.
        if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.LevelUnlock < 6)
        {
            Preferences.Instance.LevelUnlock++;
        }
        
        player.GetComponent<RadarSystem>().enabled = false;
        Time.timeScale = 0f;
        GamePlay.SetActive(false);
        LevelComplete.SetActive(true);

        WCSdk.Instance.ShowSequence(2);
        
        // Hides Next from level 5 onward.
        if (Preferences.Instance.Level >= 5)
        {
            nextButton.SetActive(false);
        }
        AudioListener.pause = true;
    }

    IEnumerator waitGameOver()
    {
        yield return new WaitForSeconds(1f);
        player.GetComponent<RadarSystem>().enabled = false;
        GameOver.SetActive(true);
        GamePlay.SetActive(false);
        Time.timeScale = 0;
        WCSdk.Instance.ShowSequence(2);

        AudioListener.pause = true;

    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(7f);
        PointImage.SetActive(false);
    }
}
