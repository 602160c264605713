using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Local record of unlocked themes and best scores, kept in PlayerPrefs. Graveyard and Standard have
/// no achievement and are always unlocked.
/// </summary>
public static class AchievementManager
{
    public static void Unlock(MapTheme theme)
    {
        PlayerPrefs.SetInt(theme + "_Unlocked", 1);
        PlayerPrefs.Save();
    }

    public static void Unlock(HouseTheme theme)
    {
        PlayerPrefs.SetInt(theme + "_Unlocked", 1);
        PlayerPrefs.Save();
    }

    public static bool IsUnlocked(MapTheme theme)
    {
        return theme == MapTheme.Graveyard || PlayerPrefs.GetInt(theme + "_Unlocked", 0) == 1;
    }

    public static bool IsUnlocked(HouseTheme theme)
    {
        return theme == HouseTheme.Standard || PlayerPrefs.GetInt(theme + "_Unlocked", 0) == 1;
    }

    /// <summary>
    /// True when the score beats the best kept for the chosen difficulty, which it then replaces.
    /// </summary>
    public static bool IsHighScore(int score)
    {
        string key = Configuration.difficulty + "_HighScore";
        if (score <= PlayerPrefs.GetInt(key, 0))
        {
            return false;
        }
        PlayerPrefs.SetInt(key, score);
        PlayerPrefs.Save();
        return true;
    }

    /// <summary>
    /// Forgets the unlocks and the Easy, Medium and Hard totals, so the themes show locked again.
    /// </summary>
    public static void ResetAll()
    {
        foreach (string theme in Enum.GetNames(typeof(MapTheme)).Concat(Enum.GetNames(typeof(HouseTheme))))
        {
            PlayerPrefs.DeleteKey(theme + "_Unlocked");
        }
        foreach (Difficulty difficulty in new[] {Difficulty.Easy, Difficulty.Medium, Difficulty.Hard})
        {
            PlayerPrefs.DeleteKey(difficulty + "_Total");
        }
        PlayerPrefs.Save();
    }
}
