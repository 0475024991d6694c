using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    /// <summary>
    /// Set on the first player contact, so completion is reported only once even if the player
    /// enters again.
    /// </summary>
    bool LevelCompCall;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Player" && LevelCompCall == false)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().levelComplete();
            LevelCompCall = true;
        }
    }
}
