using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>
/// Local stand-in for the game server: keeps its own copy of the player's save as JSON in
/// PlayerPrefs. GetPlayerData hands out a new copy; every other call loads the stored copy,
/// applies the one change and stores it again.
/// </summary>
public class FakeServerData
{
    const string KEY_PLAYER_DATA = "FAKE_SERVER_PLAYER_DATA";

    static readonly JsonSerializerSettings settings = new JsonSerializerSettings
    {
        ContractResolver = new UninitializedContractResolver()
    };

    public static PlayerData GetPlayerData()
    {
        string json = PlayerPrefs.GetString(KEY_PLAYER_DATA, "");
        if (string.IsNullOrEmpty(json))
            return new PlayerData();
        return JsonConvert.DeserializeObject<PlayerData>(json, settings);
    }

    static void Change(Action<PlayerData> change)
    {
        PlayerData data = GetPlayerData();
        change(data);
        PlayerPrefs.SetString(KEY_PLAYER_DATA, JsonConvert.SerializeObject(data, settings));
    }

    public static void SetGroupHeroElement(int indexGroup, int indexElement, int idHero)
    {
        Change(data => data.groupHeroCrew[indexGroup].crew[indexElement] = (IDHeroes)idHero);
    }

    public static void AddStarHeroes(int idHero, int amount)
    {
        Change(data => ChangeHero(data, idHero, hero => hero.star += amount));
    }

    public static void SetLevelSkill(int idHero, int indexSkill, int level)
    {
        Change(data => ChangeHero(data, idHero, hero => hero.levelSkill[indexSkill] = level));
    }

    public static void SetLevelHeroes(int idHero, int level)
    {
        Change(data => ChangeHero(data, idHero, hero => hero.level = level));
    }

    public static void AddLevelRarityHeroes(int idHero, int amount)
    {
        Change(data => ChangeHero(data, idHero, hero => hero.levelRarity += amount));
    }

    public static void EquipItemHeroes(int idHero, Int2 indexEquip)
    {
        Change(data => ChangeHero(data, idHero, hero => hero.EquipItem(indexEquip)));
    }

    /// <summary>
    /// Stores the hero record the profile has just added for that id (the last one in its list).
    /// </summary>
    public static void AddNewHero(int idHero)
    {
        HeroesInventory hero = DataController.Instance.userController.listHeroes.FindLast(h => h.id == idHero);
        Change(data => data.listHeroes.Add(hero));
    }

    public static void AddItemsQuantity(int id, int amount)
    {
        Change(data =>
        {
            AbstractItemInventory item = GetOrAddItem(data, id);
            if (item != null)
                item.quantity += amount;
        });
    }

    public static void SetItemsQuantity(int id, int amount)
    {
        Change(data =>
        {
            AbstractItemInventory item = GetOrAddItem(data, id);
            if (item != null)
                item.quantity = amount;
        });
    }

    /// <summary>
    /// Sets the stored level, adding the upgrade when the stored copy lacks it.
    /// </summary>
    public static void SetLevelTowerUpgrade(int id, int level)
    {
        Change(data => GetOrAdd(data.listTowerUpgrade, id, new TowerUpgradeInventory(id, level)).level = level);
    }

    public static void SetStarALevel(string idLevel, int numberStar)
    {
        Change(data => data.levelsCampaign.dicLevelsCampaign[idLevel] = numberStar);
    }

    static void ChangeHero(PlayerData data, int idHero, Action<HeroesInventory> change)
    {
        HeroesInventory hero = data.listHeroes.Find(h => h.id == idHero);
        if (hero != null)
            change(hero);
    }

    /// <summary>
    /// The entry of the list that the item's type picks, created with quantity 0 when missing;
    /// null for ids of no known type.
    /// </summary>
    static AbstractItemInventory GetOrAddItem(PlayerData data, int id)
    {
        switch (DataController.Instance.GetTypeItem(id))
        {
            case DataItemType.CARD_PIECE:
                return GetOrAdd(data.listCards, id, new CardsInventory(id, 0));
            case DataItemType.EQUIPMENT:
                return GetOrAdd(data.listItem, id, new ItemInventory(id, 0));
            case DataItemType.BASE_USER_DATA:
                return GetOrAdd(data.listBaseData, id, new BaseDataInventory(id, 0));
            case DataItemType.DAILY_QUEST:
                return GetOrAdd(data.listQuestData, id, new DailyQuestInventory(id, 0));
            case DataItemType.PROCESS_QUEST:
                return GetOrAdd(data.listProcessQuestData, id, new ProcessQuestInventory(id, 0));
        }
        return null;
    }

    static T GetOrAdd<T>(List<T> list, int id, T newItem) where T : AbstractItemInventory
    {
        T item = list.Find(x => x.id == id);
        if (item != null)
            return item;
        list.Add(newItem);
        return newItem;
    }

    /// <summary>
    /// Creates objects of types without a public parameterless constructor (HeroesInventory has
    /// several constructors) without running one, as Unity's serializer does, then fills them.
    /// </summary>
    class UninitializedContractResolver : DefaultContractResolver
    {
        protected override JsonObjectContract CreateObjectContract(Type objectType)
        {
            JsonObjectContract contract = base.CreateObjectContract(objectType);
            if (!objectType.IsValueType && objectType.GetConstructor(Type.EmptyTypes) == null)
            {
                contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                contract.DefaultCreatorNonPublic = false;
            }
            return contract;
        }
    }
}
