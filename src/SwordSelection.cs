/*
 * Lets the player browse three swords by index i and buy the locked ones. Update redraws the view
 * every frame from i and the saved unlock flags: it shows the matching model, sets the damage and
 * length sliders, and shows either the price and unlock button or the play button. Next and
 * previous wrap i around 0 to 2. unLock spends Score and sets a flag, which the next Update shows.
 * play stores the 1-based choice and opens level selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class SwordSelection : MonoBehaviour {
	
	public GameObject[] swords;
	/// <summary>
	/// Selected sword index, kept in 0 to 2 by btnNext and btnPrev; swords needs at least three
	/// entries.
	/// </summary>
	int i;
    public GameObject MainMenu;
    public GameObject LevelSelection;
    public GameObject swordSelection;
    public GameObject btnUnloack;
    public GameObject btnPlay;
    public GameObject priceImg;
    
  
    
    public GameObject noMoney;
    public Slider Damage;
    public Slider Length;
    public Text TotalCoins;
    public Text Price;
    
    public Transform mainMenuCam;
    public Transform MainCamera;
	// Use this for initialization
	void Start () {
		
    
		
	}
	
	// Update is called once per frame
	void Update () {
      
        // Redrawn every frame, so a purchase or a change of i needs no extra refresh call.
        TotalCoins.text ="$ " + Preferences.Instance.Score.ToString();
        switch (i)
        {
            // Sword 0 is always free, so it never shows a price.
            case 0:
                swords[0].SetActive(true);
                swords[1].SetActive(false);
                swords[2].SetActive(false);
                priceImg.SetActive(false);
                Damage.value = 20;
                Length.value = 25;
                btnUnloack.SetActive(false);
                btnPlay.SetActive(true);
                break;

            case 1: 
                swords[0].SetActive(false);
                swords[1].SetActive(true);
                swords[2].SetActive(false);
                Damage.value = 45;
                Length.value = 20;
                // A flag of 0 means locked; unLock sets it to 1.
                if (Preferences.Instance.Sword1Unlock == 0)
                {
                    priceImg.SetActive(true);
                    Price.text = "$ 1500";
                    btnPlay.SetActive(false);
                    btnUnloack.SetActive(true);

                }
                else
                {
                    priceImg.SetActive(false);
                    btnUnloack.SetActive(false);
                    btnPlay.SetActive(true);
                }
                break;

            case 2:
              
                swords[0].SetActive(false);
                swords[1].SetActive(false);
                swords[2].SetActive(true);
                Damage.value = 65;
                Length.value = 70;
                if (Preferences.Instance.Sword2Unlock == 0)
                {
                    priceImg.SetActive(true);
                    Price.text = "$ 2000";
                    btnPlay.SetActive(false);
                    btnUnloack.SetActive(true);
                   

                }
                else
                {
                    priceImg.SetActive(false);
                    btnUnloack.SetActive(false);
                    btnPlay.SetActive(true);
                    
                }
                break;


        }

        
        
		
		
	}
	
    public void btnNext()
	{
	    // Wraps forward, so i = 2 becomes 0.
	    if(i<2)
		{
			i++;
		}
		else
		{
            i = 0;
		}
	}
	
	 public void btnPrev()
	{
	    // Wraps backward, so i = 0 becomes 2.
	    if(i>0)
		{
			i--;
		}
		else
		{
            i = 2;
		}
	}

     public void mianmenu()
     {
         MainMenu.SetActive(true);
         swordSelection.SetActive(false);
         // Moves the main camera back to the stored menu camera position and rotation.
         MainCamera.position = mainMenuCam.position;
         MainCamera.rotation = mainMenuCam.rotation;
         
     }

     public void play()
     {
      
         swordSelection.SetActive(false);
         LevelSelection.SetActive(true);
         // Stored as 1 to 3, so sword index 0 is saved as 1.
         Preferences.Instance.SwordSelected = i + 1;
     }

     public void unLock()
     {
        switch (i)
        {
            case 1:
                // Both tests must pass; for example, Score 1800 becomes 300 and the flag becomes
                // 1. If either test fails, the no-money message shows for two seconds. Sword 0 has
                // no case, so nothing happens for it.
                if (Preferences.Instance.Score >= 1500 && Preferences.Instance.Sword1Unlock == 0)
                {
                    Preferences.Instance.Score -= 1500;
                    Preferences.Instance.Sword1Unlock = 1;
                    
                }
                else
                {
                    noMoney.SetActive(true);
                    StartCoroutine(wait());
                    
                }
                break;

            case 2:
                if (Preferences.Instance.Score >= 2000 && Preferences.Instance.Sword2Unlock == 0)
                {
                    Preferences.Instance.Score -= 2000;
                    Preferences.Instance.Sword2Unlock = 1;
                   
                }
                else { 
                    noMoney.SetActive(true); 
                    StartCoroutine(wait());
                    
                }
                break;




        
        }
     
     }
     IEnumerator wait()
     {
         // Uses scaled time, so this delay depends on timeScale being non-zero.
         yield return new WaitForSeconds(2);
         noMoney.SetActive(false);
         
     }
}
