/*
 * Keeps the saved game values as integers in PlayerPrefs behind one instance that is created on
 * first use. No value is held on the object itself: every getter reads PlayerPrefs with its
 * default and every setter writes straight back, so a read always sees the latest write. Level and
 * LevelUnlock default to 1, all others to 0.
 */
using UnityEngine;

/// <summary>
/// The saved game state, each value kept in PlayerPrefs under its own name. Level 1 is open at first.
/// </summary>
public class Preferences
{
    static Preferences instance;

    public static Preferences Instance
    {
        get
        {
            if (instance == null)
                instance = new Preferences();
            return instance;
        }
    }

    public int Level
    {
        // The tests set Level as the level to play and LevelUnlock as the highest level opened,
        // both before GamePlay loads.
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    public int LevelUnlock
    {
        get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
        set { PlayerPrefs.SetInt("LevelUnlock", value); }
    }

    public int RateUs
    {
        get { return PlayerPrefs.GetInt("RateUs", 0); }
        set { PlayerPrefs.SetInt("RateUs", value); }
    }

    public int Score
    {
        get { return PlayerPrefs.GetInt("Score", 0); }
        set { PlayerPrefs.SetInt("Score", value); }
    }

    public int Sword1Unlock
    {
        get { return PlayerPrefs.GetInt("Sword1Unlock", 0); }
        set { PlayerPrefs.SetInt("Sword1Unlock", value); }
    }

    public int Sword2Unlock
    {
        get { return PlayerPrefs.GetInt("Sword2Unlock", 0); }
        set { PlayerPrefs.SetInt("Sword2Unlock", value); }
    }

    public int SwordSelected
    {
        get { return PlayerPrefs.GetInt("SwordSelected", 0); }
        set { PlayerPrefs.SetInt("SwordSelected", value); }
    }
}
