/*
 * LoadJSON is a coroutine that downloads the promotion app list and stores the raw JSON through
 * DataManager.SetCachedAds only on success. On error the previous cache stays, and the request is
 * disposed either way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class MoreGameContext 
{
    public static IEnumerator LoadJSON()
    {
        string url = "http://moregames.example:8080/FatCAt/apps/search/findByType";
        string surfix = "?type=0";

        WWW www = new WWW(url+surfix);
        yield return www;

        if (www.error == null)
        {
            Processjson(www.text);
        }  
        www.Dispose();
    }
    private static void Processjson(string jsonString)
    {       
        DataManager.SetCachedAds(jsonString);        
    }  
}
