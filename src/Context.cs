/*
 * Init sets the app up once: frame rate, Facebook activation and AppsFlyer. It also assigns
 * DataManager.InstallVersion 33 when the stored value is negative, and that value is what lets the
 * Analytics methods log. Context also loads scenes by name and opens the platform leaderboard,
 * signing the user in first when needed.
 */
using UnityEngine;
using System;
using Facebook.Unity;
using UnityEngine.SceneManagement;

public class Context
{
    /// <summary>
    /// Check is Init or not
    /// </summary>
    static bool IsInit = false;
    static InitDelegate mInitDelegate;
    static Action<bool> mOnAuthenCompleted;

    public static void Init()
    {
        // IsInit makes repeat calls return at once.
        if (IsInit)
        {
            return;
        }
        
        Application.targetFrameRate = 60;        
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            //Handle FB.Init
            FB.Init(delegate {
                FB.ActivateApp();
            });
        }

        // Init AppsFlyer
        AppsFlyer.setAppsFlyerKey(RocketConfig.Appflyer_Dev_Key);
        AppsFlyer.setAppID("com.example.battle.royal");
        AppsFlyer.init(RocketConfig.Appflyer_Dev_Key);

        if (DataManager.InstallVersion < 0)
        {
            DataManager.InstallVersion = 33;
        }

        IsInit = true;
    }
    public static void LoadLevelAsyn(string scene, bool showLoading = true)
    {
        Debug.Log("LoadLevelAsyn " + scene);
        // The name is trimmed first, so " Battle " loads "Battle".
        SceneManager.LoadScene(scene.Trim());
    }

    public static void ShowLeaderBoard()
    {
        if (Social.localUser.authenticated)
        {
           Social.ShowLeaderboardUI();
        }
        else
        {
            // If sign-in fails, the leaderboard is simply not shown.
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    Social.ShowLeaderboardUI();
                }
            });
        }
    }
}

public class RewardReady
{
}
