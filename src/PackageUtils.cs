/*
 * AppInfo holds one promotion entry: identifiers, display text, icon and open links, the
 * Display_App allow-list and a zOrder sort key. PackageUtils.CheckInstalled asks Android's
 * PackageManager, through the Java bridge, whether a package has a launch intent.
 */
using UnityEngine;
[System.Serializable]
public class AppInfo
{
    public string Id;
    public string AppId { get; set; }

    public string PackageName { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string IconURL { get; set; }
    public int Gold { get; set; }
    public string URL { get; set; }
    public string Display_App { get; set; }
    public int zOrder { get; set; }
}

public class PackageUtils
{
    public static bool CheckInstalled(string package)
    {
        AndroidJavaObject launchIntent = null;
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
            // A null launch intent means the package is not installed or has no launcher entry;
            // any exception from the bridge also yields false.
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", package);
            return launchIntent != null;
        }
        catch (System.Exception)
        {
            return false;
        }
    }
}
