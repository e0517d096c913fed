using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Small values kept in PlayerPrefs: the install version, the cached cross-promotion list and
/// the state of each promoted app.
/// </summary>
public static class DataManager
{
    const string KEY_INSTALL_VERSION = "INSTALL_VERSION";
    const string KEY_CACHED_ADS = "CACHED_ADS";
    const string KEY_APP_STATE = "APP_STATE_";

    /// <summary>
    /// -1 until it is set.
    /// </summary>
    public static int InstallVersion
    {
        get { return PlayerPrefs.GetInt(KEY_INSTALL_VERSION, -1); }
        set { PlayerPrefs.SetInt(KEY_INSTALL_VERSION, value); }
    }

    public static void SetCachedAds(string json)
    {
        PlayerPrefs.SetString(KEY_CACHED_ADS, json);
    }

    /// <summary>
    /// The cached list, or an empty list when nothing has been cached.
    /// </summary>
    public static List<AppInfo> GetCachedAds()
    {
        string json = PlayerPrefs.GetString(KEY_CACHED_ADS, string.Empty);
        if (string.IsNullOrEmpty(json))
        {
            return new List<AppInfo>();
        }
        return JsonConvert.DeserializeObject<List<AppInfo>>(json);
    }

    public static AppInstallSate GetAppState(string package)
    {
        return (AppInstallSate)PlayerPrefs.GetInt(KEY_APP_STATE + package, (int)AppInstallSate.Normal);
    }
}
