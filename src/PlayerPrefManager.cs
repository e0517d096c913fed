/*
 * Tracks the first-play flag in PlayerPrefs: a missing key or 0 means first play, and
 * SetFirstTimeIsDone stores 1.
 */
using UnityEngine;

/// <summary>
/// Flags kept in PlayerPrefs.
/// </summary>
public class PlayerPrefManager
{
    const string KEY_FIRST_TIME_PLAY = "FIRST_TIME_PLAY";

    public static bool IsFirstTimePlay()
    {
        return PlayerPrefs.GetInt(KEY_FIRST_TIME_PLAY, 0) == 0;
    }

    public static void SetFirstTimeIsDone()
    {
        PlayerPrefs.SetInt(KEY_FIRST_TIME_PLAY, 1);
    }
}
