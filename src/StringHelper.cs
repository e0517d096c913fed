using UnityEngine;

/// <summary>
/// PlayerPrefs keys and sound clip names.
/// </summary>
public class StringHelper
{
    public const string VERSION_CHECK = "VERSION_CHECK";

    public const string WIN = "win";
    public const string LOSE = "lose";
    public const string WIN_BOARD = "win_board";
    public const string SOUND_BUTTON = "button";
    /// <summary>
    /// {0} is the star's number, from 1.
    /// </summary>
    public const string SOUND_STAR_PING = "star_ping_{0}";
}
