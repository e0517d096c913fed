/*
 * Gathers the game's catalog assets into one asset, listing base data, heroes, cards, items,
 * exchanges, tower upgrades, campaign chapters, chests, spells, rewards, offers and quests. The
 * lookup methods walk listChapterCampaign, asking each chapter or level whether it contains a
 * level id or rewards an item. Depending on the method, they return the first match or every
 * match.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(menuName = "ScriptableObject/DataShopController", fileName = "DataShopController.asset")]
public class ShopDataController : ScriptableObject
{
    public List<ShopDataBaseData> listBaseData = new List<ShopDataBaseData>();
    public List<ShopDataCharacter> listDataHeroes = new List<ShopDataCharacter>();
    public List<ShopDataCard> listDataCards = new List<ShopDataCard>();
    public List<ShopDataItem> listDataItems = new List<ShopDataItem>();
    public List<ShopDataExchange> listDataExchange = new List<ShopDataExchange>();
    public List<ShopTowerUpgrade> listTowerUpgrade = new List<ShopTowerUpgrade>();
    public List<ChapterCampaign> listChapterCampaign = new List<ChapterCampaign>();

    public List<ChestData> listDataChest = new List<ChestData>();

    public List<DataMagicSpellTower> listDataMagicSpell = new List<DataMagicSpellTower>();

    public DailyDataElement[] listDaily;
    public ShopDataTower dataTower;
    public EvolutionBoard evolutionBoard;
    public ShopDataExchange fusionCost;
    public ShopDataExchange heroesSkillUpCost;

    public List<LevelUpRewardData> listLevelUpReward = new List<LevelUpRewardData>();
    public DailyDataElement[] listBeginLogin;
    public List<StarterPackData> listDataStarterPack = new List<StarterPackData>();

    public DailyQuestData[] listDailyQuestDatas;

    public SpecialOfferData[] listSpecialsData;

    public List<ShopDailyQuest> listShopDailyQuest = new List<ShopDailyQuest>();

    public List<ShopProcessQuest> listShopProcessQuest = new List<ShopProcessQuest>();

    public List<ProcessQuestDataManager> listProcessQuestDataManager = new List<ProcessQuestDataManager>();

    /// <summary>
    /// Collects every campaign level whose rewards include idItem, as chapter and level indexes
    /// plus difficulty. A level can appear twice, elite before normal. For example, an item in both
    /// rewards of chapter 1, level 2 gives (1,2) ELITE then (1,2) NORMAL. The result is empty when
    /// no level has the item.
    /// </summary>
    public List<LevelElementData> GetListLevelStore(int idItem)
    {
        List<LevelElementData> list = new List<LevelElementData>();
        LevelCampaign levelCampaign;
        // Reused for every entry. It must be a value type, since its fields are assigned without a
        // constructor, so each Add stores a separate copy.
        LevelElementData  element;
        for (int i = 0; i < listChapterCampaign.Count; i++)
        {
            for(int j = 0; j < listChapterCampaign[i].listLevelsCampaign.Count; j++)
            {
                levelCampaign = listChapterCampaign[i].listLevelsCampaign[j];
                if (levelCampaign.IsHasThisItem(idItem))
                {
                    if(levelCampaign.rewardElite.IsHasItem(idItem))
                    {
                        element.indexLevel = new Int2(i, j);
                        element.levelDiff = LevelDifficult.ELITE;
                        list.Add(element);
                    }

                    if (levelCampaign.rewardNormal.IsHasItem(idItem))
                    {
                        element.indexLevel = new Int2(i, j);
                        element.levelDiff = LevelDifficult.NORMAL;
                        list.Add(element);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// First chapter that reports containing the level, or null.
    /// </summary>
    public ChapterCampaign GetChapterByIdLvl(int idLvl)
    {
        for(int i = 0; i < listChapterCampaign.Count; i++)
        {
            if (listChapterCampaign[i].IsContainThisLvl(idLvl))
                return listChapterCampaign[i];
        }
        return null;
    }

    /// <summary>
    /// Same search as GetChapterByIdLvl, but returns the level from that chapter; null when no
    /// chapter contains it.
    /// </summary>
    public LevelCampaign GetLvlCampaignByIdLvl(int idLvl)
    {
        for (int i = 0; i < listChapterCampaign.Count; i++)
        {
            if (listChapterCampaign[i].IsContainThisLvl(idLvl))
            {
                return listChapterCampaign[i].GetLvlById(idLvl);
            }
        }
        return null;
    }
}
