using UnityEngine;

public class LevelFinishCheck : MonoBehaviour {
    public GameObject LevelCompPanel;
    public GameObject gameplayPanel;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Player")
        {
            // Stops time and swaps panels straight away on every entry, without going through
            // GameManager.
            Time.timeScale = 0;
            Debug.Log("LevelCompleted");
            LevelCompPanel.SetActive(true);
            gameplayPanel.SetActive(false);

        }
    }
}
