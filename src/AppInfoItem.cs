/*
 * Shows one cross-promotion entry. LoadInfo stores its link and package name, hides the label and
 * icon, and starts an icon download; the download shows both once a texture arrives or hides the
 * whole item on error. Icons are cached on disk, and a click opens the link and logs it through
 * Analytics.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;
public class AppInfoItem : MonoBehaviour {
    [SerializeField]
    private RawImage Icon;
    public Text Name;
    private string openURL;
    private string packageName;
    public void LoadInfo(AppInfo info)
    {
        openURL = info.URL;
        Name.text = info.Name;
        Name.gameObject.SetActive(false);
        Icon.gameObject.SetActive(false);
        packageName = info.PackageName;
        StartCoroutine(loadIcon(info.IconURL));
    }

    /// <summary>
    /// getCachedWWW starts its own doLoad coroutine on the same request, so this coroutine and the
    /// cache writer wait on one download.
    /// </summary>
    IEnumerator loadIcon(string url)
    {
        WWW www = getCachedWWW(url);

        yield return www;
        if (www.error == null)
        {
            OnLoadingComplete(www.texture);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    void OnLoadingComplete(Texture2D tex)
    {

        if (tex != null)
        {
            Name.gameObject.SetActive(true);
            Icon.gameObject.SetActive(true);
            Icon.texture = tex;
            Icon.color = Color.white;
        }

    }
    public void OnOpenButtonClick()
    {
        if (openURL != null)
        {
            Application.OpenURL(openURL);
            Analytics.LogClickCrossPromotion(packageName);
        }
    }

    public WWW getCachedWWW(string url)
    {
        string file_path = Application.persistentDataPath;
        // The cache file name is the URL in Base64 with '/' replaced by '_', because Base64 can
        // contain '/', which would read as a directory separator.
        file_path = file_path + "/" + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(url)).Replace('/', '_');

        bool from_web = false;
        WWW www;
        bool isFileExist = File.Exists(file_path);
        if (isFileExist)
        {
            System.DateTime lastUpdateTime = File.GetLastWriteTimeUtc(file_path);
            System.DateTime todayTime = System.DateTime.UtcNow;
            double timeSpan = todayTime.Subtract(lastUpdateTime).TotalHours;
            // A cached file last written more than 300 hours ago is ignored, and the icon is
            // fetched from the URL again.
            if (timeSpan > 300)
                isFileExist = false;
        }
        if (isFileExist)
        {
            www = new WWW("file://" + file_path);
        }
        else
        {
            from_web = true;
            www = new WWW(url);
        }

        StartCoroutine(doLoad(www, file_path, from_web));
        return www;
    }

    /// <summary>
    /// A successful web download is written to the cache path; a failed read of a cached file
    /// deletes it, so the next call goes to the web.
    /// </summary>
    IEnumerator doLoad(WWW www, string filePath, bool web)
    {
        yield return www;
        if (www.error == null)
        {
            if (web)
            {
                File.WriteAllBytes(filePath, www.bytes);
            }
        }
        else
        {
            if (!web)
            {
                File.Delete(filePath);
            }
        }
    }
    void OnDestroy()
    {
        Debug.Log("stop all appinfoItem");
        StopAllCoroutines();
    }
}
