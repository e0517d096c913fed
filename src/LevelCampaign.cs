using UnityEngine;
using ObmeLin.Model;

/// <summary>
/// One campaign level with its reward for each difficulty.
/// </summary>
[System.Serializable]
public class LevelCampaign
{
    public int idLevel;
    public RewardCampaign rewardNormal;
    public RewardCampaign rewardElite;

    /// <summary>
    /// True when either difficulty rewards the item.
    /// </summary>
    public bool IsHasThisItem(int idItem)
    {
        return rewardNormal.IsHasItem(idItem) || rewardElite.IsHasItem(idItem);
    }

    public RewardCampaign GetReward(LevelDifficult levelDifficult)
    {
        return levelDifficult == LevelDifficult.ELITE ? rewardElite : rewardNormal;
    }
}
