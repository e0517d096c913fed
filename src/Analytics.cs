/*
 * Sends gameplay, shop, video-reward and purchase events to Firebase Analytics and the Facebook
 * SDK, and purchases also to AppsFlyer. Every public method except SetCurrentLevel does nothing
 * unless DataManager.InstallVersion equals 33, the value Context.Init assigns when the stored one
 * is negative. Once past that check, Firebase is always called, but the Facebook copy is sent only
 * when FB.IsInitialized is true and is skipped otherwise. Event names are built by joining the
 * constants and prefix fields with caller values, and the two backends do not always get the same
 * name for one call.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class Analytics
{
	/// <summary>
	/// Fixed names for play-mode events; LogGamePlayPVP through LogPlayEvent each send their
	/// constant unchanged to both backends.
	/// </summary>
	public const string LEVEL_PLAY_PVP = "play_pvp";
	public const string LEVEL_PLAY_WB = "play_wb";
	public const string LEVEL_PLAY_TRIAL = "play_trial";
	public const string LEVEL_PLAY_ENDLESS = "play_endless";
	public const string LEVEL_PLAY_MISSION = "play_mission";
	public const string LEVEL_PLAY_EVENT = "play_event";
	/// <summary>
	/// Prefix for respawn events, joined with HEARTH, COIN or VIDEO; for example, RESPAWN + COIN
	/// gives "respawn_coin".
	/// </summary>
	public const string RESPAWN = "respawn_";
	/// <summary>
	/// Also used by LogSpentCredit and LogEarnCredit to build names such as "spent_coin_...".
	/// </summary>
	public const string COIN = "coin";
	public const string VIDEO = "video";
	public const string HEARTH = "hearth";

	/// <summary>
	/// Most methods below have this shape: Firebase logs whenever the version check passes, and the
	/// Facebook copy is dropped while the SDK is not yet initialized.
	/// </summary>
	public static void LogHearthRespawn()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(RESPAWN + HEARTH);
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent(RESPAWN + HEARTH);
			}
		}
	}

	public static void LogCoinRespawn()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(RESPAWN + COIN);
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent(RESPAWN + COIN);
			}
		}
	}
    public static void LogVideoRespawn()
    {
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(RESPAWN + VIDEO);
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent(RESPAWN + VIDEO);
			}
		}
	}

	/// <summary>
	/// The two backends get names that differ in case ("videospin" and "videoSPIN"), so each
	/// dashboard must be queried with its own string; LogVideoInapp and LogVideoTryShip do the
	/// same.
	/// </summary>
	public static void LogVideoSpin()
    {
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent("videospin");
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent("videoSPIN");
			}
		}
	}

	public static void LogVideoChest()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent("videochest");
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent("videochest");
			}
		}
	}

	public static void LogVideoDoubleCoin()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent("videodouble_coin");
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent("videodouble_coin");
			}
		}
	}

	public static void LogVideoInapp()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent("videoinapp");
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent("videoINAPP");
			}
		}
	}

	public static void LogVideoBuyShip()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent("videobuyship");
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent("videobuyship");
			}
		}
	}

	/// <summary>
	/// shipID is appended with no separator, so shipID "5" yields "videotry_ship5" for Firebase and
	/// "videoTRY_SHIP5" for Facebook.
	/// </summary>
	public static void LogVideoTryShip(string shipID)
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent("videotry_ship" + shipID);
			if (FB.IsInitialized)
			{                
				FB.LogAppEvent("videoTRY_SHIP" + shipID);
			}
		}
	}

	/// <summary>
	/// BUY_SHIP has no trailing underscore, so Firebase joins the name directly while Facebook
	/// inserts one: itemID "7" gives "buy_ship7" and "buy_ship_7".
	/// </summary>
	public static void LogBuyShip(string itemID)
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.BUY_SHIP + itemID);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.BUY_SHIP + "_" + itemID);
			}
		}
	}

	/// <summary>
	/// I_BUYITEM already ends in an underscore, so itemID "7" gives "buy_item_7" for Firebase and
	/// "buy_item__7" for Facebook.
	/// </summary>
	public static void LogBuyItem(string itemID)
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.I_BUYITEM + itemID);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.I_BUYITEM + "_" + itemID);
			}
		}
	}

	/// <summary>
	/// With shipID 3, Firebase logs "upgrade_ship_3" and Facebook "upgrade_ship__3".
	/// </summary>
	public static void LogUpgradeShip(int shipID)
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.I_UPGRADE_SHIP + shipID.ToString());
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.I_UPGRADE_SHIP + "_" + shipID);
			}
		}
	}

	/// <summary>
	/// Only the Firebase name carries the level: level "12" logs "level_win_12", while Facebook
	/// always gets the bare "level_win_". LogEndGameLose and LogGamePlay split the same way.
	/// </summary>
	public static void LogEndGameWin(string level)
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_WIN + level);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_WIN);
			}
		}
	}

	public static void LogEndGameLose(string level)
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_LOSE + level);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_LOSE);
			}
		}
	}

	public static void LogGamePlay(string level)
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_PLAY + level);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_PLAY);
			}
		}
	}

	public static void LogGamePlayPVP()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_PLAY_PVP);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_PLAY_PVP);
			}
		}
	}

	public static void LogGamePlayWorldBoss()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_PLAY_WB);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_PLAY_WB);
			}
		}
	}

	public static void LogGamePlayTrial()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_PLAY_TRIAL);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_PLAY_TRIAL);
			}
		}
	}

	public static void LogGameEndless()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_PLAY_ENDLESS);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_PLAY_ENDLESS);
			}
		}
	}

	public static void LogPlayLevel()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_PLAY_MISSION);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_PLAY_MISSION);
			}
		}
	}

	public static void LogPlayEvent()
	{
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(Analytics.LEVEL_PLAY_EVENT);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent(Analytics.LEVEL_PLAY_EVENT);
			}
		}
	}

    /// <summary>
    /// Firebase only, using the SDK's predefined app-open event name.
    /// </summary>
    public static void LogAppOpen()
    {
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAppOpen);
		}
    }
    /// <summary>
    /// Sets both the Firebase screen name and the screen class to the same string; level is null
    /// when the caller passes nothing.
    /// </summary>
    public static void LogSceneName(string level = null)
    {
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.SetCurrentScreen(level, level);
        }
    }

    /// <summary>
    /// Name prefixes for level, item and upgrade events; as static field initializers they are
    /// assigned before first use, even though they appear after the methods.
    /// </summary>
    public static string LEVEL_WIN = "level_win_";
    public static string LEVEL_LOSE = "level_lose_";
    public static string LEVEL_PLAY = "level_play_";

    public static string I_BUYITEM = "buy_item_";
    public static string I_UPGRADE_SHIP = "upgrade_ship_";
    public static string BUY_SHIP = "buy_ship";

	/// <summary>
	/// Facebook gets an amount of 1 plus the package name as a parameter, and Firebase gets a name
	/// without the fb_ prefix.
	/// </summary>
	public static void LogClickCrossPromotion(string package_name)
	{
		if (DataManager.InstallVersion == 33)
		{
			Dictionary<string, object> eventValues = new Dictionary<string, object>();
			eventValues["package_name"] = package_name;
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("fb_mobile_click_cross_promotion", 1, eventValues);
			}
			// Firebase gets the clicked package's name as the "package_name" parameter.
			FirebaseAnalytics.LogEvent("mobile_click_cross_promotion", "package_name", package_name);
		}
	}
	public static void LogRate()
    {
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent("rate");
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("fb_mobile_rate");
			}
		}
    }

	/// <summary>
	/// Reports one purchase to three backends, with the same data in three shapes: a string
	/// dictionary for AppsFlyer, an object dictionary for Facebook's purchase call and a Parameter
	/// array for Firebase. Quantity is fixed at one, and price and revenue both carry priceAmount.
	/// </summary>
	public static void LogPurchase(float priceAmount, string priceCurrency, string packageName)
	{
		if (DataManager.InstallVersion == 33)
		{
			Dictionary<string, string> eventValues = new Dictionary<string, string>();
			eventValues.Add("af_content_id", packageName);
			eventValues.Add("af_quantity", "1");
			eventValues.Add("af_price", priceAmount.ToString());
			eventValues.Add("af_currency", priceCurrency);
			eventValues.Add("af_revenue", priceAmount.ToString());
			// The scene name has its spaces removed and is then lowercased, so "Main Menu" becomes
			// "mainmenu"; it is computed once and reused for all three backends.
			string screen = SceneManager.GetActiveScene().name;
			screen = screen.Replace(" ", string.Empty);
			screen = screen.Trim().ToLower();
			eventValues.Add("screen", screen);
			AppsFlyer.trackRichEvent("af_purchase", eventValues);
			if (FB.IsInitialized)
			{
				Dictionary<string, object> paramter = new Dictionary<string, object>();
				paramter.Add("af_content_id", packageName);
				paramter.Add("af_quantity", "1");
				paramter.Add("af_price", priceAmount.ToString());
				paramter.Add("af_currency", priceCurrency);
				paramter.Add("af_revenue", priceAmount.ToString());
				paramter.Add("screen", screen);
				FB.LogPurchase(priceAmount, priceCurrency, paramter);
			}
			// Here quantity is the number 1 rather than the string "1" used above, and the screen
			// key is "af_screen" instead of "screen".
			Parameter[] parameters = {
				new Parameter ("af_content_id", packageName),
				new Parameter ("af_quantity", 1),
				new Parameter ("af_price", priceAmount.ToString()),
				new Parameter ("af_currency", priceCurrency),
				new Parameter ("af_revenue", priceAmount.ToString()),
				new Parameter ("af_screen", screen)
			};
			FirebaseAnalytics.LogEvent("inapp_purchase", parameters);
		}
	}

	/// <summary>
	/// Spaces in storeItem become underscores in both the event name and the Firebase parameter
	/// name: "Red Ship" with value 50 logs "spent_coin_Red_Ship" with Red_Ship = 50. storeItem must
	/// not be null, because Replace is called on it. Facebook gets value as the amount to sum.
	/// </summary>
	public static void LogSpentCredit(string storeItem, int value)
    {
		if (DataManager.InstallVersion == 33)
		{
            FirebaseAnalytics.LogEvent("spent_" + COIN + "_" + storeItem.Replace(" ", "_"), storeItem.Replace(" ", "_"), value);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("spent_" + COIN + "_" + storeItem.Replace(" ", "_"), value);
			}
		}
    }
    /// <summary>
    /// Mirrors LogSpentCredit with the "earn_" prefix, for example "earn_coin_Red_Ship".
    /// </summary>
    public static void LogEarnCredit(string storeItem, int value)
    {
		if (DataManager.InstallVersion == 33)
		{
            FirebaseAnalytics.LogEvent("earn_" + COIN + "_" + storeItem.Replace(" ", "_"), storeItem.Replace(" ", "_"), value);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("earn_" + COIN + "_" + storeItem.Replace(" ", "_"), value);
			}
		}
    }

	/// <summary>
	/// Facebook gets day twice, as the amount to sum and as the "day" parameter; Firebase gets it
	/// once, as "day" on "daily_login".
	/// </summary>
	public static void LogDailyLogin(int day)
	{
		if (DataManager.InstallVersion == 33)
		{
			Dictionary<string, object> escapedParams = new Dictionary<string, object>();
			escapedParams.Add("day", day);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("fb_mobile_daily_login", day, escapedParams);
			}
			FirebaseAnalytics.LogEvent("daily_login", "day", day);
		}
	}

	/// <summary>
	/// Both backends get the same name here; LogPlayTwicePerDay and LogClaimFriend drop the
	/// fb_mobile_ prefix for Firebase.
	/// </summary>
	public static void LogPlay3Minute()
    {
		if (DataManager.InstallVersion == 33)
		{
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("fb_mobile_play_3_minute");
			}
			FirebaseAnalytics.LogEvent("fb_mobile_play_3_minute");
		}
	}

	public static void LogPlayTwicePerDay()
	{
		if (DataManager.InstallVersion == 33)
		{
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("fb_mobile_play_twice_per_day");
			}
			FirebaseAnalytics.LogEvent("play_twice_per_day");
		}
	}

	public static void LogClaimFriend()
	{
		if (DataManager.InstallVersion == 33)
		{
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("fb_mobile_claim_friend");
			}
			FirebaseAnalytics.LogEvent("claim_friend");
		}
	}

	public static void LogConnectFacebook()
	{
		if (DataManager.InstallVersion == 33)
		{
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("connect_facebook");
			}
			FirebaseAnalytics.LogEvent("connect_facebook");
		}
	}

	public static void LogSyncData()
	{
		if (DataManager.InstallVersion == 33)
		{
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("sync_data");
			}
			FirebaseAnalytics.LogEvent("sync_data");
		}
	}

    /// <summary>
    /// The only method here without the InstallVersion check: the Firebase "current_level" user
    /// property is set on every call.
    /// </summary>
    public static void SetCurrentLevel(string level)
    {
		FirebaseAnalytics.SetUserProperty("current_level", level);
    }
    /// <summary>
    /// deck is appended with no separator, so "3" gives "DECK3" on both backends.
    /// </summary>
    public static void LogDeckCurrent(string deck)
    {
		if (DataManager.InstallVersion == 33)
		{
			FirebaseAnalytics.LogEvent("DECK" + deck);
			if (FB.IsInitialized)
			{
				FB.LogAppEvent("DECK" + deck);
			}
		}
    }
}
