/*
 * Fills the level picker and handles its buttons. On start it makes the buttons up to LevelUnlock
 * clickable and locks the rest. Choosing a level plays the click, shows the activity indicator and
 * the wait panel, stores the level number and loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour
{
    public AudioClip BtnClickClip;
    AudioSource srcBtnClick;

    public GameObject pleaseWait;
    public GameObject mainMenu;
    public GameObject levelSelection;
    public Button[] levels;
    public Sprite lockSprite;
	// Use this for initialization
	void Start ()
	{
        srcBtnClick = gameObject.AddComponent<AudioSource>();
		Time.timeScale = 1;
        pleaseWait.SetActive(false);
        for (int i = 0; i < levels.Length; i++)
        {
            // Button index i stands for level i + 1; with LevelUnlock 3, indexes 0 to 2 are
            // playable and index 3 onward is locked.
            if (i <= Preferences.Instance.LevelUnlock - 1)
            {
                levels[i].enabled = true;
                levels[i].transform.FindChild("lock").gameObject.SetActive(false);
            }
            else
            {
                // Disabling only the Button component blocks clicks but leaves the button visible
                // with the lock sprite shown.
                levels[i].enabled = false;
                levels[i].transform.FindChild("lock").GetComponent<Image>().sprite = lockSprite;
            }
        }

        WCSdk.Instance.ShowSequence(1);
        WCSdk.Instance.HideBanner();
        WCSdk.Instance.LogScreen("Level_Screen");
	}

   public void btn_back()
    {
        PlaySound();
        mainMenu.SetActive(true);
        levelSelection.SetActive(false);
    }

    public void SelectLevelPress(int levelNum)
    {
        PlaySound();
        startDialog();
        pleaseWait.SetActive(true);
        // levelNum is 1-based, because levelManager subtracts 1 to index its arrays.
        Preferences.Instance.Level = levelNum;
        Application.LoadLevel("GamePlay");
        AudioListener.pause = true;
	}

    public static void startDialog()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
    }
    public void PlaySound()
    {
        srcBtnClick.clip = BtnClickClip;
        srcBtnClick.Play();
    }
}
