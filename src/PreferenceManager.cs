/*
 * Static wrapper over PlayerPrefs for level progress, level locking, one-time tutorial flags, the
 * rating flag and the stun and invisibility counters. Flag getters default to 0 (not done), level
 * getters default to 1, and counter getters default to 2. labColliderChecked and the stunCounter
 * and invisibleCounter fields live only in memory and are separate from the saved counters.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class PreferenceManager
{
    const string LEVEL_KEY = "Level";

    /// <summary>
    /// The stored key text, not the constant's name, identifies saved data, so changing any of
    /// these strings makes existing saved values unreachable.
    /// </summary>
    const string HIDE_TUTORIAL_PLAYED = "HIDE_TUTORIAL_PLAYER";



    const string LOCK_LEVEL = "LevelLocked";

    const string ROTATE_TUTORIAL = "RotateTutorial";

    const string HAS_RATED = "HAS_RATED";

    const string KEYCOLLECTION_TUTORIAL = "KEYTUTORIAL";

    const string DOORUNLOCK_TUTORIAL = "DOORUNLOCK";

    const string STUN_COUNTER = "STUNCOUNTER";
    const string INVISIBLE_COUNTER = "INVISIBLECOUNTER";

    const string StunGun_TUTORIAL = "StunGun_TUTORIAL";
    public static bool labColliderChecked;

    public static int stunCounter = 2;
    public static int invisibleCounter = 2;

    public static void SetStunCounter(int val)
    {
        // Saving a stun count also marks the stun-gun tutorial as done.
        setStunGunTutorial();
        PlayerPrefs.SetInt(STUN_COUNTER, val);
    }
    public static int GetStunCounter()
    {
        return PlayerPrefs.GetInt(STUN_COUNTER, 2);
    }


    public static void SetInvisibleCounter(int val)
    {
        PlayerPrefs.SetInt(INVISIBLE_COUNTER, val);
    }
    public static int GetInvisibleCounter()
    {
        return PlayerPrefs.GetInt(INVISIBLE_COUNTER, 2);
    }
    public static void setLabColliderChecked(bool labCollider)
    {
        labColliderChecked = labCollider;
    }


    public static bool getLabColliderChecked()
    {
        return labColliderChecked;
    }

    public static void setCurrentLevel(int currLevel)
    {
        // Progress wraps back to 1 past the last level. In episode 2, level 5 becomes 1; in any
        // episode, level 6 becomes 1, while level 5 is kept outside episode 2.
        if ((currLevel > 4 && Constant.CurrEP == 2) || currLevel > 5)
        {
            currLevel = 1;
        }
        // Progress is stored per episode under "Level" followed by the episode number, for example
        // "Level2".
        PlayerPrefs.SetInt(LEVEL_KEY + Constant.CurrEP.ToString(), currLevel);
    }

    public static int getCurrentLevel()
    {
        return PlayerPrefs.GetInt(LEVEL_KEY + Constant.CurrEP.ToString(), 1);
    }

    public static int getLevelLockingIndex()
    {
        return PlayerPrefs.GetInt(LOCK_LEVEL, 1);
    }

    public static void setLevelLockingIndex(int value)
    {
        PlayerPrefs.SetInt(LOCK_LEVEL, value);
    }
    public static void setHideTutorialPlayed()
    {
        PlayerPrefs.SetInt(HIDE_TUTORIAL_PLAYED, 1);
    }

    public static void setRotateTutorialValue(int value)
    {
        PlayerPrefs.SetInt(ROTATE_TUTORIAL, value);
    }
    public static int getRotateTutorialValue()
    {
        return PlayerPrefs.GetInt(ROTATE_TUTORIAL, 0);
    }

    public static int getHideTutorialPlayed()
    {
        return PlayerPrefs.GetInt(HIDE_TUTORIAL_PLAYED, 0);
    }

    public static void setHasRated()
    {
        PlayerPrefs.SetInt(HAS_RATED, 1);
    }
    public static bool getHasRated()
    {
        // Only a stored value of exactly 1 counts as rated. The same rule holds for the stun-gun
        // tutorial flag.
        return PlayerPrefs.GetInt(HAS_RATED, 0) == 1;
    }

    public static void setKeyTutorialValue(int value)
    {
        PlayerPrefs.SetInt(KEYCOLLECTION_TUTORIAL, value);
    }
    public static int getKeyTutorialValue()
    {
        return PlayerPrefs.GetInt(KEYCOLLECTION_TUTORIAL, 0);
    }

    public static void setDoorUnlockTutorial(int value)
    {
        PlayerPrefs.SetInt(DOORUNLOCK_TUTORIAL, value);
    }
    public static int getDoorUnlockTutorial()
    {
        return PlayerPrefs.GetInt(DOORUNLOCK_TUTORIAL, 0);
    }

    public static void setStunGunTutorial()
    {
        PlayerPrefs.SetInt(StunGun_TUTORIAL, 1);
    }
    public static bool getStunGunTutorial()
    {
        return PlayerPrefs.GetInt(StunGun_TUTORIAL, 0) == 1;
    }
}
