using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// One persistent link to the platform's achievements and leaderboards, through Unity's Social API.
/// </summary>
public class Achievements : MonoBehaviour
{
    public static Achievements instance;

    // The keys the scripts use, each to the leaderboard or achievement it stands for.
    private static readonly Dictionary<string, string> ids = new Dictionary<string, string>
    {
        {"Easy", GPGSIds.leaderboard_easy},
        {"Medium", GPGSIds.leaderboard_medium},
        {"Hard", GPGSIds.leaderboard_hard},
        {"Sunset", GPGSIds.achievement_unlock_sunset_map},
        {"Egypt", GPGSIds.achievement_unlock_egypt_map},
        {"Mountain", GPGSIds.achievement_unlock_mountain_map},
        {"Volcano", GPGSIds.achievement_unlock_volcano_map},
        {"Moon", GPGSIds.achievement_unlock_moon_map},
        {"Tiki", GPGSIds.achievement_unlock_tiki_house},
        {"Gingerbread", GPGSIds.achievement_unlock_gingerbread_house},
        {"Castle", GPGSIds.achievement_unlock_castle_house},
        {"Rocket", GPGSIds.achievement_unlock_rocket_house}
    };

    /// <summary>
    /// A leaderboard or achievement of the platform; Name() is its ID.
    /// </summary>
    public class Achievement
    {
        private readonly string id;

        public Achievement(string id)
        {
            this.id = id;
        }

        public string Name()
        {
            return id;
        }
    }

    void Awake()
    {
        // As with AudioManager, a copy arriving with a later scene destroys itself.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public Achievement GetAchievementForKey(string key)
    {
        return new Achievement(ids[key]);
    }

    public void ReportScore(Achievement leaderboard, long score)
    {
        Social.ReportScore(score, leaderboard.Name(), success => { });
    }

    public void Authenticate(Action<bool> callback)
    {
        Social.localUser.Authenticate(callback);
    }

    public void GetAchievements(Action<IAchievement[]> callback)
    {
        Social.LoadAchievements(callback);
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Resets the platform's achievements and forgets the local unlocks and totals.
    /// </summary>
    public void ResetAllAchievements()
    {
        GameCenterPlatform.ResetAllAchievements(success => { });
        AchievementManager.ResetAll();
    }
}
