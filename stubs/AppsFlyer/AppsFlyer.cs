// Stand-in for the AppsFlyer Unity plugin (global class AppsFlyer): every call writes one line
// "[AppsFlyer] <call> <argument> name=value ..." through Debug.Log.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("[AppsFlyer] setAppsFlyerKey " + key);
    }

    public static void setAppID(string appID)
    {
        Debug.Log("[AppsFlyer] setAppID " + appID);
    }

    public static void init(string devKey)
    {
        Debug.Log("[AppsFlyer] init " + devKey);
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        string line = "[AppsFlyer] trackRichEvent " + eventName;
        if (eventValues != null)
        {
            foreach (KeyValuePair<string, string> pair in eventValues)
            {
                line += " " + pair.Key + "=" + (pair.Value ?? "null");
            }
        }
        Debug.Log(line);
    }
}
