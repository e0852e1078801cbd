/*
 * Static properties that read and write persistent values through PlayerPrefs, each under a fixed
 * key with a default used when the key is absent. Booleans are stored as the ints 0 and 1, and
 * nothing is cached, so every get reads PlayerPrefs again.
 */
using UnityEngine;

public class Items
{
    public static int LastLevel
    {
        get
        {
            return PlayerPrefs.GetInt("LastLevel",1);
        }
        set { PlayerPrefs.SetInt("LastLevel", value); }
    }
    public static bool IsTutorial
    {
        get { 

            // The value is stored inverted: 0 means true, so the default of 0 makes a fresh
            // install report true, and setting true writes 0 while false writes 1.
            if (PlayerPrefs.GetInt("isTutorial", 0) == 0)
            {
                return true;
            }

            else
            {
                return false;
            }
        }
        set {

            if (value)
            {
                PlayerPrefs.SetInt("isTutorial", 0);
            }
            else
            {
                PlayerPrefs.SetInt("isTutorial", 1);
            }
        }
    }
    public static bool lastDifficulty
    {
        get {
            // Unlike IsTutorial, 0 maps to false and any other value to true, so with no key the
            // default 0 gives false.
            if (PlayerPrefs.GetInt("lastDifficulty", 0) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        set {

            if (!value)
            {
                PlayerPrefs.SetInt("lastDifficulty", 0);
            }
            else
            {
                PlayerPrefs.SetInt("lastDifficulty", 1);
            }
        }
        
    }
    public static bool soundOpen
    {
        get {

            // Only a stored 1 reads as true, and the default of 1 keeps sound on until it is set
            // to false.
            if (PlayerPrefs.GetInt("soundOpen", 1) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        set {

            if (!value)
            {
                PlayerPrefs.SetInt("soundOpen", 0);
            }
            else
            {
                PlayerPrefs.SetInt("soundOpen", 1);
            }

        }
    }
    public static int CurrentLevelCount
    {
        get
        {
            return PlayerPrefs.GetInt("levelCount", 100);
        }
        set {



            PlayerPrefs.SetInt("levelCount", value);
        }
    }
    public static int LevelCountInPackage
    {
        get
        {
            return PlayerPrefs.GetInt("levelInPackage", 100);
        }
        set
        {
            PlayerPrefs.SetInt("levelInPackage", value);
        }
    }
    public static int LastDownloadedLevelData
    {
        get
        {
            return PlayerPrefs.GetInt("lastDownloadedLevelData",100);
        }
        set
        {
            PlayerPrefs.SetInt("lastDownloadedLevelData", value);
        }
    }
    public static int GoldCount {
        get
        {
            return PlayerPrefs.GetInt("GoldCount", 200);
        }
        set
        {
            PlayerPrefs.SetInt("GoldCount", value);
            // The value is read back and shown in UiControl.instance.goldCountText, so this setter
            // needs that instance to exist; for example, GoldCount -= 50 from the default 200
            // stores 150 and displays 150.
            UiControl.instance.goldCountText.text = PlayerPrefs.GetInt("GoldCount",200).ToString();
        }
    }
    public static string LastLevelHarfAc
    {
        get
        {
            return PlayerPrefs.GetString("LastLevelHarfAc");
        }
        set
        {
            PlayerPrefs.SetString("LastLevelHarfAc", value);
        }
    }
}
