/*
 * Static wrappers that read and write player settings, progress, cash and purchase flags in
 * Unity's PlayerPrefs, each under a fixed key from the constants below. Most values are ints used
 * as numbers or flags; the player name is a string. PlayerPrefs.GetInt returns 0 for a key never
 * written, so every int getter reads 0 until its setter runs. Cash setters change the stored
 * balance relative to its current value, and unlocked characters each get their own key.
 */
using UnityEngine;

/** 
 *  This script is mostly purpose for player related data.
 * 
 */

public class PlayerPrefsManager : MonoBehaviour
{
    /// <summary>
    /// Changing any key string makes values already stored under the old key unreachable.
    /// </summary>
    private const string FirstRunPref = "FirstRun";
    private const string AdsPurchasedPref = "AdsPurchased";
    private const string UnlockAllLevelsPref = "UnlockAllLevels";
    private const string UnlockAllCharactersPref = "UnlockAllCharacters";
    private const string IsGDPRSetPref = "IsGDPRSet";
    private const string GDPRValuePref = "GDPRValue";

    // Setting
    private const string AmbientSoundPref = "AmbientSound";
    private const string AmbientMusicPref = "AmbientMusic";
    private const string AmbientColorPref = "AmbientColor";
    private const string QualityPref = "Quality";
    private const string ResolutionPref = "Resolution";
    private const string IsPlayerNameSetPref = "IsPlayerNameSet";
    private const string PlayerNamePref = "PlayerName";

    // Coin
    private const string CashPref = "Cash";

    // Story
    private const string StoryPref = "Story";
    private const string CurrentLevelOfStoryOnePref = "CurrentLevelOfStoryOne";
    private const string CurrentLevelOfStoryTwoPref = "CurrentLevelOfStoryTwo";
    private const string LevelsOfStory_OnePref = "LevelsOfStory_One";
    private const string LevelsOfStory_TwoPref = "LevelsOfStory_Two";

    // Weather Update
    private const string NightModePref = "NightMode";

    // Player
    private const string CurrentlySelectedPlayerPref = "CurrentlySelectedPlayer";
    private const string UnlockPlayerPref = "UnlockPlayer";

    // General
    private const string RateGamePref = "RateGame";
    private const string HaveIAPPref = "HaveIAP";

    /// <summary>
    /// PlayerPrefs.DeleteAll removes every key the game has stored, including ones not listed here.
    /// </summary>
    public static void DeleteAllData()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Returns 0 on a device where SetFirstRun has never been called.
    /// </summary>
    public static int GetFirstRun()
    {
        return PlayerPrefs.GetInt(FirstRunPref);
    }
    public static void SetFirstRun(int value)
    {
        PlayerPrefs.SetInt(FirstRunPref, value);
    }

    /// <summary>
    /// Values are plain ints; the code attaches no meaning to particular values such as 1.
    /// </summary>
    public static int GetAdsPurchased()
    {
        return PlayerPrefs.GetInt(AdsPurchasedPref);
    }
    public static void SetAdsPurchased(int value)
    {
        PlayerPrefs.SetInt(AdsPurchasedPref, value);
    }

    public static int GetUnlockAllLevels()
    {
        return PlayerPrefs.GetInt(UnlockAllLevelsPref);
    }
    public static void SetUnlockAllLevels(int value)
    {
        PlayerPrefs.SetInt(UnlockAllLevelsPref, value);
    }

    public static int GetUnlockAllCharacters()
    {
        return PlayerPrefs.GetInt(UnlockAllCharactersPref);
    }
    public static void SetUnlockAllCharacters(int value)
    {
        PlayerPrefs.SetInt(UnlockAllCharactersPref, value);
    }

    /// <summary>
    /// The flag and the chosen value live under separate keys, so each setter writes only its own
    /// key.
    /// </summary>
    public static int GetIsGDPRSet()
    {
        return PlayerPrefs.GetInt(IsGDPRSetPref);
    }
    public static void SetGDPRValue(int value)
    {
        PlayerPrefs.SetInt(GDPRValuePref, value);
    }
    public static int GetGDPRValue()
    {
        return PlayerPrefs.GetInt(GDPRValuePref);
    }
    public static void SetIsGDPRSet(int value)
    {
        PlayerPrefs.SetInt(IsGDPRSetPref, value);
    }

    /// <summary>
    /// The settings pairs from here to the player name store the value as given, with no range
    /// check.
    /// </summary>
    public static void SetAmbientSound(int value)
    {
        PlayerPrefs.SetInt(AmbientSoundPref, value);
    }
    public static int GetAmbientSound()
    {
        return PlayerPrefs.GetInt(AmbientSoundPref);
    }
    
    public static void SetAmbientMusic(int value)
    {
        PlayerPrefs.SetInt(AmbientMusicPref, value);
    }
    public static int GetAmbientMusic()
    {
        return PlayerPrefs.GetInt(AmbientMusicPref);
    }
    
    public static void SetAmbientColor(int value)
    {
        PlayerPrefs.SetInt(AmbientColorPref, value);
    }
    public static int GetAmbientColor()
    {
        return PlayerPrefs.GetInt(AmbientColorPref);
    }

    public static void SetQuality(int value)
    {
        PlayerPrefs.SetInt(QualityPref, value);
    }
    public static int GetQuality()
    {
        return PlayerPrefs.GetInt(QualityPref);
    }
    
    public static void SetResolution(int value)
    {
        PlayerPrefs.SetInt(ResolutionPref, value);
    }
    public static int GetResolution()
    {
        return PlayerPrefs.GetInt(ResolutionPref);
    }
    
    /// <summary>
    /// The only string-valued setting; IsPlayerNameSet is tracked separately as an int.
    /// </summary>
    public static void SetPlayerName(string value)
    {
        PlayerPrefs.SetString(PlayerNamePref, value);
    }
    public static string GetPlayerName()
    {
        return PlayerPrefs.GetString(PlayerNamePref);
    }

    public static int GetIsPlayerNameSet()
    {
        return PlayerPrefs.GetInt(IsPlayerNameSetPref);
    }
    public static void SetIsPlayerNameSet(int value)
    {
        PlayerPrefs.SetInt(IsPlayerNameSetPref, value);
    }

    /// <summary>
    /// Reads the stored balance, 0 if cash was never written.
    /// </summary>
    public static int GetCash()
    {
        return PlayerPrefs.GetInt(CashPref);
    }
    /// <summary>
    /// Adds value to the current balance instead of replacing it: with 100 stored, SetCash(50)
    /// stores 150 and SetCash(-20) then stores 130.
    /// </summary>
    public static void SetCash(int value)
    {
        PlayerPrefs.SetInt(CashPref, GetCash() + value);
    }
    /// <summary>
    /// Subtracts with no lower bound: with 30 stored, DeductCash(50) stores -20.
    /// </summary>
    public static void DeductCash(int value)
    {
        PlayerPrefs.SetInt(CashPref, GetCash() - value);
    }

    /// <summary>
    /// Stored under a key separate from the current level of the same story.
    /// </summary>
    public static int GetLevelsOfStory_One()
    {
        return PlayerPrefs.GetInt(LevelsOfStory_OnePref);
    }
    public static void SetLevelsOfStory_One(int value)
    {
        PlayerPrefs.SetInt(LevelsOfStory_OnePref, value);
    }

    public static int GetLevelsOfStory_Two()
    {
        return PlayerPrefs.GetInt(LevelsOfStory_TwoPref);
    }
    public static void SetLevelsOfStory_Two(int value)
    {
        PlayerPrefs.SetInt(LevelsOfStory_TwoPref, value);
    }

    public static int GetStory()
    {
        return PlayerPrefs.GetInt(StoryPref);
    }
    public static void SetStory(int value)
    {
        PlayerPrefs.SetInt(StoryPref, value);
    }

    /// <summary>
    /// Night mode is one int, read as 0 until set.
    /// </summary>
    public static int GetNightMode()
    {
        return PlayerPrefs.GetInt(NightModePref);
    }
    public static void SetNightMode(int value)
    {
        PlayerPrefs.SetInt(NightModePref, value);
    }

    public static int GetCurrentlySelectedPlayer()
    {
        return PlayerPrefs.GetInt(CurrentlySelectedPlayerPref);
    }
    public static void SetCurrentlySelectedPlayer(int value)
    {
        PlayerPrefs.SetInt(CurrentlySelectedPlayerPref, value);
    }
    
    /// <summary>
    /// The key is the prefix plus the index as text, so index 3 uses "UnlockPlayer3"; each index is
    /// stored independently and reads 0 until set.
    /// </summary>
    public static int GetUnlockPlayer(int index)
    {
        return PlayerPrefs.GetInt(UnlockPlayerPref + index.ToString());
    }
    public static void SetUnlockPlayer(int index, int value)
    {
        PlayerPrefs.SetInt(UnlockPlayerPref + index.ToString(), value);
    }

    /// <summary>
    /// Story one and story two keep separate current levels under their own keys.
    /// </summary>
    public static int GetCurrentLevelOfStoryOne()
    {
        return PlayerPrefs.GetInt(CurrentLevelOfStoryOnePref);
    }
    public static void SetCurrentLevelOfStoryOne(int value)
    {
        PlayerPrefs.SetInt(CurrentLevelOfStoryOnePref, value);
    }

    public static int GetCurrentLevelOfStoryTwo()
    {
        return PlayerPrefs.GetInt(CurrentLevelOfStoryTwoPref);
    }
    public static void SetCurrentLevelOfStoryTwo(int value)
    {
        PlayerPrefs.SetInt(CurrentLevelOfStoryTwoPref, value);
    }

    /// <summary>
    /// Stored as an int like the other flags; reads 0 until SetRateGame writes it.
    /// </summary>
    public static int GetRateGame()
    {
        return PlayerPrefs.GetInt(RateGamePref);
    }
    public static void SetRateGame(int value)
    {
        PlayerPrefs.SetInt(RateGamePref, value);
    }

    /// <summary>
    /// Nothing here links this flag to AdsPurchased or the unlock flags; each is written on its
    /// own.
    /// </summary>
    public static int GetHaveIAP()
    {
        return PlayerPrefs.GetInt(HaveIAPPref);
    }
    public static void SetHaveIAP(int value)
    {
        PlayerPrefs.SetInt(HaveIAPPref, value);
    }
}
