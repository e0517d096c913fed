using System;
using System.Globalization;
using UnityEngine;
using ObmeLin.Model;

/// <summary>
/// Game state shared between scenes: the campaign level being played and its reward.
/// </summary>
public class GameMannager
{
    const string KEY_FIRST_DAY_PLAY = "FIRST_DAY_PLAY";

    public static bool IsHasNewHero;
    public static int currentLevelCampaignId;
    public static LevelDifficult levelDifficult;
    public static RewardCampaign currentLevelReward;
    public static bool isWillShowAnim;

    /// <summary>
    /// Stores today's date (yyyy-MM-dd) as the first day of play.
    /// </summary>
    public static void SaveFirstDayPlay()
    {
        PlayerPrefs.SetString(KEY_FIRST_DAY_PLAY, DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
    }

    public static void LoadSceneWithLoading(string scene)
    {
        Context.LoadLevelAsyn(scene);
    }
}
