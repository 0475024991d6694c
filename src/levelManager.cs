/*
 * Places the player at the spawn point and turns on the level object for the 1-based Preferences
 * Level. Index 0 of both arrays is level 1, so level 3 uses index 2.
 */
using UnityEngine;

public class levelManager : MonoBehaviour {
	public GameObject[] Levels;
    public GameObject[] spawningPoints;
    public GameObject Player;
    int curLevel;
	// Use this for initialization
	void Start () {
        curLevel = Preferences.Instance.Level;
        Player.transform.position = spawningPoints[curLevel-1].transform.position;
        Player.transform.rotation = spawningPoints[curLevel - 1].transform.rotation;
	    Levels[curLevel-1].SetActive(true);
        
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
