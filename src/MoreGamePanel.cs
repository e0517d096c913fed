/*
 * Fills the panel's AppInfoItem slots from the cached promotion list, skipping apps marked
 * removed, apps already installed and this app itself. Each slot takes a random remaining app, so
 * no app appears twice, and leftover slots are hidden.
 */
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

public class MoreGamePanel : MonoBehaviour
{
    private bool isLoaded;

    [SerializeField]
    private AppInfoItem[] listGames;
    protected void Start()
    {
        List<AppInfo> cachedList = DataManager.GetCachedAds();

        AppInfo currentApp = cachedList.Where(ap => ap.PackageName == "com.example.battle.royal").FirstOrDefault();
        //cai nay tra ve gia tri tuong ung voi packagename cua app, 

        List<AppInfo> validList = new List<AppInfo>();

        // When this app's own entry has a non-empty Display_App, that comma-separated list acts as
        // an allow-list of Ids. It is split without trimming, so "3,7" admits exactly the Ids "3"
        // and "7".
        if (currentApp != null && !string.IsNullOrEmpty(currentApp.Display_App))
        {
            //if there is valuable adsobject in curren app

            foreach (AppInfo ap in cachedList) //xet xem
            {
                if (DataManager.GetAppState(ap.PackageName) == AppInstallSate.Removed)
                    continue;
                if (!currentApp.Display_App.Split(',').Contains(ap.Id))
                    continue;
                if (PackageUtils.CheckInstalled(ap.AppId) || ap.PackageName == "com.example.battle.royal")
                    continue;

                validList.Add(ap);
            }
        }
        else
        {
            foreach (AppInfo ap in cachedList)
            {
                if (DataManager.GetAppState(ap.PackageName) == AppInstallSate.Removed)
                    continue;

                if (PackageUtils.CheckInstalled(ap.AppId) || ap.PackageName == "com.example.battle.royal")
                    continue;

                validList.Add(ap);
            }
        }
        validList = validList.OrderBy(p => p.zOrder).ToList();

        for (int h = 0; h < listGames.Length; h++)
        {
            // Drawn entries are removed, so with 5 slots and 3 valid apps, the first three slots
            // show different apps and the last two are hidden.
            if (validList.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, validList.Count);
                listGames[h].gameObject.SetActive(true);
                listGames[h].LoadInfo(validList[index]);
                validList.RemoveAt(index);
            }
            else
            {
                listGames[h].gameObject.SetActive(false);
            }

        }
    }
}
