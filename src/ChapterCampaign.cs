using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One campaign chapter and its levels.
/// </summary>
[System.Serializable]
public class ChapterCampaign
{
    public List<LevelCampaign> listLevelsCampaign = new List<LevelCampaign>();

    public bool IsContainThisLvl(int idLvl)
    {
        return GetLvlById(idLvl) != null;
    }

    /// <summary>
    /// Returns null when the chapter has no level with that id.
    /// </summary>
    public LevelCampaign GetLvlById(int idLvl)
    {
        for (int i = 0; i < listLevelsCampaign.Count; i++)
        {
            if (listLevelsCampaign[i].idLevel == idLvl)
                return listLevelsCampaign[i];
        }
        return null;
    }
}
