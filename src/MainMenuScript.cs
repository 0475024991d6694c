/*
 * Controls the main menu panels. Each start counts a visit and replaces the menu with the rate
 * panel on every third visit. The buttons move between the menu and the help, exit, rate and
 * level-selection panels, pausing audio while help or exit is open. Rate and more-games buttons
 * open URLs taken from the SDK.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{

    public AudioClip BtnClickClip;
    AudioSource srcBtnClick;
    public GameObject helpScreen;
    public GameObject MainMenu;
    public GameObject exit_Panel;
    public GameObject rate_Us_Panel;
    public GameObject LevelSelection;

    // Use this for initialization
    void Start()
    {
        // The click source is created here, so PlaySound works only after Start has run.
        srcBtnClick = gameObject.AddComponent<AudioSource>();
        // Gameplay can leave audio paused and time frozen, and these values carry over into this
        // scene.
        AudioListener.pause = false;
        Time.timeScale = 1;
        Preferences.Instance.RateUs++;
        Debug.Log(Preferences.Instance.RateUs);

        // RateUs is raised before the test, so visits 3, 6, 9 and so on show the rate panel.
        if (Preferences.Instance.RateUs % 3 == 0)
        {
            Debug.Log("in rateus");
            MainMenu.SetActive(false);
            rate_Us_Panel.SetActive(true);
        }

        WCSdk.Instance.ShowSequence(0);
        WCSdk.Instance.ShowBanner();
        WCSdk.Instance.LogScreen("MainMenu");


    }

    // Update is called once per frame
    void Update()
    {
        // Every Escape press opens the exit confirmation and hides the menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            btn_Exit();
        }
    }
    public void btn_Play()
    {
        MainMenu.SetActive(false);
        LevelSelection.SetActive(true);
    }
  
    public void btn_help()
    {
        MainMenu.SetActive(false);
        helpScreen.SetActive(true);
        // help_Back undoes this pause; btn_Exit_No does the same for btn_Exit.
        AudioListener.pause = true;
    }
    public void help_Back()
    {
        MainMenu.SetActive(true);
        helpScreen.SetActive(false);
        AudioListener.pause = false;
    }
    public void btn_More_Fun()
    {
        Application.OpenURL(WCSdk.Instance.MoreFunURL());
    }
    public void btn_Rate_Us()
    {
        Application.OpenURL(WCSdk.Instance.RateUsURL());
    }

    public void btn_rate_yes()
    {
        Application.OpenURL(WCSdk.Instance.RateUsURL());
        rate_Us_Panel.SetActive(false);
        MainMenu.SetActive(true);

    }
    public void btn_rate_no()
    {
        MainMenu.SetActive(true);
        rate_Us_Panel.SetActive(false);
    }
    public void btn_Exit()
    {
        AudioListener.pause = true;
        exit_Panel.SetActive(true);
        MainMenu.SetActive(false);
    }

    public void btn_Exit_Yes()
    {
        Application.Quit();
    }
    public void btn_Exit_No()
    {
        AudioListener.pause = false;
        exit_Panel.SetActive(false);
        MainMenu.SetActive(true);
    }

    public void get_Free_Games()
    {
        Application.OpenURL(WCSdk.Instance.MoreFunURL());
    }

    public void PlaySound()
    {
        srcBtnClick.clip = BtnClickClip;
        srcBtnClick.Play();
    }

   

}
