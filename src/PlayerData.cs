/*
 * Holds the player's whole save as plain serializable fields: one list per kind of inventory, the
 * campaign progress and a fixed array of hero crews. The constructor fills every crew slot with a
 * new HeroCrew, so on a fresh save groupHeroCrew[0] through groupHeroCrew[2] can be read without
 * null checks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's save as the server keeps it. A new player has empty lists and
/// NUMBER_GROUP_CREW empty crews.
/// </summary>
[System.Serializable]
public class PlayerData
{
    public const int NUMBER_GROUP_CREW = 3;

    public List<BaseDataInventory> listBaseData = new List<BaseDataInventory>();
    public List<HeroesInventory> listHeroes = new List<HeroesInventory>();
    public List<CardsInventory> listCards = new List<CardsInventory>();
    public List<ItemInventory> listItem = new List<ItemInventory>();
    public List<TowerUpgradeInventory> listTowerUpgrade = new List<TowerUpgradeInventory>();
    public List<DailyQuestInventory> listQuestData = new List<DailyQuestInventory>();
    public List<ProcessQuestInventory> listProcessQuestData = new List<ProcessQuestInventory>();
    public LevelsCampainInventory levelsCampaign = new LevelsCampainInventory();
    public HeroCrew[] groupHeroCrew;

    public PlayerData()
    {
        // The array length follows NUMBER_GROUP_CREW, so changing that constant changes how many
        // crews a new save starts with.
        groupHeroCrew = new HeroCrew[NUMBER_GROUP_CREW];
        for (int i = 0; i < groupHeroCrew.Length; i++)
            groupHeroCrew[i] = new HeroCrew();
    }
}
