/*
 * Keeps the player's profile in memory as typed lists keyed by item id, loaded once in Start from
 * FakeServerData.GetPlayerData. Every quantity passes through AddQuantityItem, SetQuantityItem or
 * GetQuantityItem, which ask DataController.Instance.GetTypeItem which list holds an id;
 * properties such as coin or stamina are fixed ids read through them. Each change is written to
 * FakeServerData first, then mirrored into the list, then announced through the static UpdateData
 * delegate. Hero, tower, star and deck changes follow the same pattern. Start also registers
 * stamina regeneration and runs a one-time PlayerPrefs migration.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

public class ProfileUserController : SerializedMonoBehaviour
{
    /// <summary>
    /// Static so listeners can subscribe without a reference to the component; OnUpdateData invokes
    /// it with the changed item id, or -1 by default.
    /// </summary>
    public static Constant.MethodInt UpdateData;
    /// <summary>
    /// Set by the first Awake and used only there, to let a later copy detect that it is a
    /// duplicate.
    /// </summary>
    static ProfileUserController instance;

    public List<TowerUpgradeInventory> listTowerUpgrader = new List<TowerUpgradeInventory>();
    public List<BaseDataInventory> listBaseData = new List<BaseDataInventory>();
    public List<HeroesInventory> listHeroes = new List<HeroesInventory>();
    public List<CardsInventory> listCards = new List<CardsInventory>();
    public List<ItemInventory> listItem = new List<ItemInventory>();
    public List<DailyQuestInventory> listQuestData = new List<DailyQuestInventory>();
    public List<ProcessQuestInventory> listProcessQuest = new List<ProcessQuestInventory>();

    /// <summary>
    /// Star count per campaign level key, read through GetStarLevel and written through
    /// SetStarLevel.
    /// </summary>
    public Dictionary<string, int> dicLevelsCampaign = new Dictionary<string, int>();

    /// <summary>
    /// Hero decks; CurrentGroup picks which one GetCurrentHeroDeck returns, so it must stay within
    /// this array's bounds.
    /// </summary>
    public HeroCrew[] groupHeroCrew;

    /// <summary>
    /// Key under which the stamina regeneration counter is created in Start.
    /// </summary>
    private const string keyStamina = "StaminaRegenKey";

    private int idUserValue;

    public int idUser
    {
        get
        {
            return idUserValue;
        }
        set
        {
            idUserValue = value;
        }
    }

    /// <summary>
    /// Kept as the quantity of item 13 rather than a field, so setting it goes through
    /// SetQuantityItem and is persisted and announced like any item.
    /// </summary>
    public int idSkillBuilder
    {
        get
        {
            return GetQuantityItem(13);
        }
        set
        {
            SetQuantityItem(13, value);
        }
    }

    /// <summary>
    /// Read-only view of item 8; AddLevelUser is how it changes here.
    /// </summary>
    public int LevelUser
    {
        get
        {
            return GetQuantityItem(8);
        }
    }

    /// <summary>
    /// commonKey and mysteryKey read items 3 and 4; AddCommonKey and AddMysteryKey write the same
    /// ids.
    /// </summary>
    public int commonKey
    {
        get
        {
            return GetQuantityItem(3);
        }
    }
    public int mysteryKey
    {
        get
        {
            return GetQuantityItem(4);
        }
    }

    /// <summary>
    /// coin, gem and stamina read items 0, 1 and 2; the matching Add methods below write those ids.
    /// </summary>
    public int coin
    {
        get
        {
            return GetQuantityItem(0);
        }
    }

    public int gem
    {
        get
        {
            return GetQuantityItem(1);
        }
    }

    public int stamina
    {
        get
        {
            return GetQuantityItem(2);
        }
    }

    /// <summary>
    /// Item 11, the same id AddExp increases.
    /// </summary>
    public int userExp
    {
        get
        {
            return GetQuantityItem(11);
        }
    }

    /// <summary>
    /// Index into groupHeroCrew, stored as item 12 so that changing it persists and notifies
    /// listeners.
    /// </summary>
    public int CurrentGroup
    {
        get
        {
            return GetQuantityItem(12);
        }
        set
        {
            SetQuantityItem(12, value);
        }
    }

    /// <summary>
    /// Item 9, raised by AddVipLvl.
    /// </summary>
    public int VipLevel
    {
        get { return GetQuantityItem(9); }
    }

    /// <summary>
    /// Adds the same amount both to item 8, which LevelUser reads, and to item 2003.
    /// </summary>
    public void AddLevelUser(int value)
    {
        this.AddQuantityItem(8, value);
        this.AddQuantityItem(2003, value);
    }

    public void AddCoin(int value)
    {
        this.AddQuantityItem(0, value);
    }

    public void AddGem(int value)
    {
        this.AddQuantityItem(1, value);
    }

    public void AddStamina(int value)
    {
        this.AddQuantityItem(2, value);
    }

    public void AddExp(int value)
    {
        this.AddQuantityItem(11, value);
    }

    public void AddVipLvl(int value)
    {
        this.AddQuantityItem(9, value);
    }

    public void AddCommonKey(int value)
    {
        this.AddQuantityItem(3, value);
    }

    public void AddMysteryKey(int value)
    {
        this.AddQuantityItem(4, value);
    }

    /// <summary>
    /// Callback handed to the regeneration counter. Stamina rises only while below the cap stored
    /// in item 6, and any overshoot is clamped back. For example, stamina 58 with cap 60 and regen
    /// 5 becomes 63, then is set to 60. At or above the cap nothing is added.
    /// </summary>
    void OnRegenDone(int amountRegen)
    {
        FunctionHelper.ShowDebug("Regen stamina");
        int maxStamina = GetQuantityItem(6);
        if (stamina < maxStamina)
        {
            AddStamina(amountRegen);
            if (stamina > maxStamina)
            {
                SetQuantityItem(2, maxStamina);
            }
        }
    }

    /// <summary>
    /// Three minutes between stamina regeneration ticks, passed to CounterRegen in Start.
    /// </summary>
    System.TimeSpan regenSpan = new System.TimeSpan(0, 3, 0);

    /// <summary>
    /// Keeps the first instance; a later one destroys its whole GameObject, not just this
    /// component.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// One-time copy of older PlayerPrefs values into items 5 to 12. The marker is written before
    /// copying, so every later call returns at once. Each item is overwritten only when its old key
    /// exists; otherwise the current value stays.
    /// </summary>
    public void CheckingVersion()
    {
        if (PlayerPrefs.GetInt(StringHelper.VERSION_CHECK, 0) == 15)
            return;

        PlayerPrefs.SetInt(StringHelper.VERSION_CHECK, 15);
        if(PlayerPrefs.HasKey("USER_DATA_COIN_EXCHANGE_TIME"))
        {
            this.SetQuantityItem(5, PlayerPrefs.GetInt("USER_DATA_COIN_EXCHANGE_TIME", 0));
        }

        if (PlayerPrefs.HasKey("USER_DATA_MAX_STAMINA"))
        {
            this.SetQuantityItem(6, PlayerPrefs.GetInt("USER_DATA_MAX_STAMINA", 0));
        }

        if (PlayerPrefs.HasKey("USER_DATA_STAMINA_EXCHANGE_TIME"))
        {
            this.SetQuantityItem(7, PlayerPrefs.GetInt("USER_DATA_STAMINA_EXCHANGE_TIME", 0));
        }

        if (PlayerPrefs.HasKey("USER_DATA_LEVEL"))
        {
            this.SetQuantityItem(8, PlayerPrefs.GetInt("USER_DATA_LEVEL", 0));
        }

        if (PlayerPrefs.HasKey("USER_DATA_VIP_LEVEL"))
        {
            this.SetQuantityItem(9, PlayerPrefs.GetInt("USER_DATA_VIP_LEVEL", 0));
        }

        if (PlayerPrefs.HasKey("USER_DATA_PURCHASE_GEM"))
        {
            this.SetQuantityItem(10, PlayerPrefs.GetInt("USER_DATA_PURCHASE_GEM", 0));
        }

        if (PlayerPrefs.HasKey("USER_DATA_PLAYER_EXP"))
        {
            this.SetQuantityItem(11, PlayerPrefs.GetInt("USER_DATA_PLAYER_EXP", 0));
        }

        if (PlayerPrefs.HasKey("USER_DATA_CURRENT_GROUP_DECK"))
        {
            this.SetQuantityItem(12, PlayerPrefs.GetInt("USER_DATA_CURRENT_GROUP_DECK", 0));
        }
    }

    /// <summary>
    /// Replaces the empty initial lists and dictionary with those from the loaded PlayerData. Item
    /// reads before Start therefore see only the empty initial collections.
    /// </summary>
    void Start()
    {
        PlayerData playerData = FakeServerData.GetPlayerData();

        listBaseData = playerData.listBaseData;
        listHeroes = playerData.listHeroes;
        listCards = playerData.listCards;
        listItem = playerData.listItem;
        listTowerUpgrader = playerData.listTowerUpgrade;
        listQuestData = playerData.listQuestData;
        listProcessQuest = playerData.listProcessQuestData;

        dicLevelsCampaign = playerData.levelsCampaign.dicLevelsCampaign;
        groupHeroCrew = playerData.groupHeroCrew;

        // AddExp(0) leaves the amount unchanged but still routes item 11 through AddQuantityItem,
        // so the store is called and listeners are told before the first-play flag is cleared.
        if(PlayerPrefManager.IsFirstTimePlay())
        {
            this.AddExp(0);
            PlayerPrefManager.SetFirstTimeIsDone();
            GameMannager.SaveFirstDayPlay();
        }

        CounterRegen.CreateACounter(keyStamina, regenSpan, OnRegenDone, transform);

        // Runs after the lists are assigned, so migrated values go into the loaded lists rather
        // than into ones Start would then replace.
        this.CheckingVersion();
    }

    /// <summary>
    /// The null check skips invocation when nothing has subscribed.
    /// </summary>
    public static void OnUpdateData(int id = -1)
    {
        if (UpdateData != null)
            UpdateData(id);
    }

    /// <summary>
    /// Checks and spends in one step. When coinCost is at most coin, it deducts the cost and
    /// returns true; otherwise nothing changes and it returns false. For example, coin 100 with
    /// cost 100 spends all of it and returns true.
    /// </summary>
    public bool IsEnoughCoin(int coinCost)
    {
        if (coinCost <= coin)
        {
            AddCoin(-coinCost);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same check-and-spend rule as IsEnoughCoin, applied to gem.
    /// </summary>
    public bool IsEnoughGem(int gemCost)
    {
        if (gemCost <= gem)
        {
            AddGem(-gemCost);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Indexes by CurrentGroup, read fresh from item 12 on each call.
    /// </summary>
    public HeroCrew GetCurrentHeroDeck()
    {
        return groupHeroCrew[CurrentGroup];
    }

    /// <summary>
    /// Writes every slot of every deck to FakeServerData as its integer IDHeroes value, keyed by
    /// deck index i and slot j, then flushes PlayerPrefs to disk.
    /// </summary>
    public void SaveDataGroupCard()
    {
        for(int i = 0; i < groupHeroCrew.Length;i++)
        {
            for(int j = 0; j < groupHeroCrew[i].crew.Length; j++)
                FakeServerData.SetGroupHeroElement(i, j, (int)(groupHeroCrew[i].crew[j]));
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Linear search by id. For a hero not in listHeroes it returns a new HeroesInventory (rarity
    /// 0, level 1, star 0, empty combo list, all four skill levels 0) that is not added to the
    /// list.
    /// </summary>
    public HeroesInventory GetHeroInventory(int idHero)
    {
        for(int i = 0; i < listHeroes.Count;i++)
        {
            if(listHeroes[i].id == idHero)
                return (listHeroes[i]);
        }
        return new HeroesInventory(idHero, 0, 1, 0, new List<ComboSkillState>(), new int[4]);
    }

    /// <summary>
    /// Both helpers resolve the hero through GetHeroInventory, so an unowned id reaches its
    /// fallback object.
    /// </summary>
    public int[] GetListLevelSkill(int idHero)
    {
        return GetHeroInventory(idHero).levelSkill;
    }

    public ComboSkillState GetHeroCurrentCombo(int idHero)
    {
        return GetHeroInventory(idHero).GetCurrentComboState();
    }

    /// <summary>
    /// Star is capped at 4, matching the five combo states indexed by star in HeroesInventory; the
    /// in-memory star and the stored value each rise by one.
    /// </summary>
    public void AddStar(int idHero)
    {
        HeroesInventory hero = GetHeroInventory(idHero);
        if (hero.star == 4)
            return;
        hero.star++;
        FakeServerData.AddStarHeroes(idHero, 1);
    }

    /// <summary>
    /// True only when listHeroes has an entry with this id; unlike GetHeroInventory, it never
    /// builds a fallback.
    /// </summary>
    public bool IsThisHeroUnlocked(int idHero)
    {
        bool isDone = false;
        for(int i = 0; i < listHeroes.Count; i++)
        {
            if (listHeroes[i].id == idHero)
            {
                isDone = true;
                break;
            }
        }
        return isDone;
    }

    /// <summary>
    /// The hero is upgraded in memory first, then the resulting level at index is sent to the
    /// store; index must lie within levelSkill, which has four entries by default.
    /// </summary>
    public void UpgradeSkillLevelHero(int characterId, int index)
    {
        HeroesInventory hero = GetHeroInventory(characterId);
        hero.UpgradeSkill(index);
        FakeServerData.SetLevelSkill(characterId, index, hero.levelSkill[index]);
    }

    /// <summary>
    /// Sets level to the given value rather than adding to it, then persists it. Cost is deducted
    /// from coin unconditionally, so callers must confirm the balance beforehand.
    /// </summary>
    public void PowerUpCharacter(int idHero, int level, int cost)
    {
        HeroesInventory hero = GetHeroInventory(idHero);
        hero.level = level;
        FakeServerData.SetLevelHeroes(idHero, level);

        AddCoin(-cost);
    }

    /// <summary>
    /// Moves the hero up one rarity step. The per-rarity count for the old value drops by one and
    /// the count for the new value rises by one. Then levelRarity and the store each rise by one,
    /// and cardRequire is taken from the card item DataController maps this hero to. For example,
    /// levelRarity 2 decrements the counter for (Rarity)2 and increments the one for (Rarity)3.
    /// </summary>
    public void EvolveCharacter(int characterID, int cardRequire)
    {
        HeroesInventory hero = GetHeroInventory(characterID);
        int currentLevelRarity = hero.levelRarity;
        AddNewTroopRarity((Rarity)currentLevelRarity,false);
        currentLevelRarity += 1;
        AddNewTroopRarity((Rarity)currentLevelRarity);
        hero.levelRarity = currentLevelRarity;
        FakeServerData.AddLevelRarityHeroes(characterID, 1);
        AddQuantityItem(DataController.Instance.IdHeroToIdCard(characterID), -cardRequire);
    }
        
    /// <summary>
    /// Maps each listed Rarity to a counter item, 2005 to 2009 in case order, and adds or removes
    /// one depending on isIncrease; a value with no case changes nothing.
    /// </summary>
    public void AddNewTroopRarity(Rarity theStartRarity, bool isIncrease = true)
    {
        switch(theStartRarity)
        {
            case Rarity.COMMON:
                this.AddQuantityItem(2005, isIncrease ? 1 : -1);
                break;
            case Rarity.NORMAL:
                this.AddQuantityItem(2006, isIncrease ? 1 : -1);
                break;
            case Rarity.RARE:
                this.AddQuantityItem(2007, isIncrease ? 1 : -1);
                break;
            case Rarity.EPIC:
                this.AddQuantityItem(2008, isIncrease ? 1 : -1);
                break;
            case Rarity.LEGENDARY:
                this.AddQuantityItem(2009, isIncrease ? 1 : -1);
                break;
        }
    }

    /// <summary>
    /// Ads are allowed only while item 15 is exactly zero.
    /// </summary>
    public bool IsAllowShowAds()
    {
        return GetQuantityItem(15) == 0;
    }

    /// <summary>
    /// Appends the hero and registers its id with the store. It then flags a new hero for
    /// GameMannager unless the build-up scene is active, and adds one to item 2002.
    /// </summary>
    public void AddNewHero(HeroesInventory hero)
    {
        listHeroes.Add(hero);
        FakeServerData.AddNewHero(hero.id);
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != SceneName.BUILD_UP_SCENE.ToString())
            GameMannager.IsHasNewHero = true;
        AddQuantityItem(2002, 1);
    }

    /// <summary>
    /// Writes the change to the store first, then mirrors it in memory. The item type chooses the
    /// list: an existing entry has amount added, and a missing one is created holding amount.
    /// Either way, listeners are notified exactly once. Types outside the five cases reach only the
    /// store and the notification. amount may be negative, as the spending methods pass it. For
    /// example, a card id with no entry and amount 3 appends new CardsInventory(id, 3).
    /// </summary>
    public void AddQuantityItem(int id, int amount)
    {
        FakeServerData.AddItemsQuantity(id, amount);

        DataItemType dataType = DataController.Instance.GetTypeItem(id);

        switch (dataType)
        {
            case DataItemType.CARD_PIECE:
                for (int i = 0; i < listCards.Count; i++)
                {
                    if (listCards[i].id == id)
                    {
                        listCards[i].quantity += amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listCards.Add(new CardsInventory(id, amount));
                break;
            case DataItemType.EQUIPMENT:
                for (int i = 0; i < listItem.Count; i++)
                {
                    if (listItem[i].id == id)
                    {
                        listItem[i].quantity += amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listItem.Add(new ItemInventory(id, amount));
                break;
            case DataItemType.BASE_USER_DATA:
                for (int i = 0; i < listBaseData.Count; i++)
                {
                    if (listBaseData[i].id == id)
                    {
                        listBaseData[i].quantity += amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listBaseData.Add(new BaseDataInventory(id, amount));
                break;
            case DataItemType.DAILY_QUEST:
                for (int i = 0; i < listQuestData.Count; i++)
                {
                    if (listQuestData[i].id == id)
                    {
                        listQuestData[i].quantity += amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listQuestData.Add(new DailyQuestInventory(id, amount));
                break;
            case DataItemType.PROCESS_QUEST:
                for (int i = 0; i < listProcessQuest.Count;i++)
                {
                    if(listProcessQuest[i].id == id)
                    {
                        listProcessQuest[i].quantity += amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listProcessQuest.Add(new ProcessQuestInventory(id, amount));
                break;
        }
        OnUpdateData(id);
    }

    /// <summary>
    /// Same flow as AddQuantityItem, except that the entry's quantity is replaced by amount instead
    /// of increased.
    /// </summary>
    public void SetQuantityItem(int id, int amount)
    {
        FakeServerData.SetItemsQuantity(id, amount);

        DataItemType dataType = DataController.Instance.GetTypeItem(id);

        switch (dataType)
        {
            case DataItemType.CARD_PIECE:
                for (int i = 0; i < listCards.Count; i++)
                {
                    if (listCards[i].id == id)
                    {
                        listCards[i].quantity = amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listCards.Add(new CardsInventory(id, amount));
                break;
            case DataItemType.EQUIPMENT:
                for (int i = 0; i < listItem.Count; i++)
                {
                    if (listItem[i].id == id)
                    {
                        listItem[i].quantity = amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listItem.Add(new ItemInventory(id, amount));
                break;
            case DataItemType.BASE_USER_DATA:
                for (int i = 0; i < listBaseData.Count; i++)
                {
                    if (listBaseData[i].id == id)
                    {
                        listBaseData[i].quantity = amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listBaseData.Add(new BaseDataInventory(id, amount));
                break;
            case DataItemType.DAILY_QUEST:
                for (int i = 0; i < listQuestData.Count; i++)
                {
                    if (listQuestData[i].id == id)
                    {
                        listQuestData[i].quantity = amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listQuestData.Add(new DailyQuestInventory(id, amount));
                break;
            case DataItemType.PROCESS_QUEST:
                for (int i = 0; i < listProcessQuest.Count; i++)
                {
                    if (listProcessQuest[i].id == id)
                    {
                        listProcessQuest[i].quantity = amount;
                        OnUpdateData(id);
                        return;
                    }
                }
                listProcessQuest.Add(new ProcessQuestInventory(id, amount));
                break;
        }
        OnUpdateData(id);
    }

    /// <summary>
    /// Marks the slot on the hero's combo state, persists the same slot, then consumes one of
    /// idItem.
    /// </summary>
    public void EquipItem(int currentHero, Int2 indexEquip, int idItem)
    {
        GetHeroInventory(currentHero).EquipItem(indexEquip);
        
        FakeServerData.EquipItemHeroes(currentHero, indexEquip);

        AddQuantityItem(idItem, -1);
    }

    /// <summary>
    /// Reads only the in-memory lists, never the store; an id whose type has no case, or that has
    /// no entry yet, yields 0.
    /// </summary>
    public int GetQuantityItem(int idItem)
    {
        DataItemType dataType = DataController.Instance.GetTypeItem(idItem);
        switch (dataType)
        {
            case DataItemType.CARD_PIECE:
                for (int i = 0; i < listCards.Count; i++)
                {
                    if (listCards[i].id == idItem)
                        return listCards[i].quantity;
                }
                break;
            case DataItemType.EQUIPMENT:
                for (int i = 0; i < listItem.Count; i++)
                {
                    if (listItem[i].id == idItem)
                        return listItem[i].quantity;
                }
                break;
            case DataItemType.BASE_USER_DATA:
                for (int i = 0; i < listBaseData.Count; i++)
                {
                    if (listBaseData[i].id == idItem)
                        return listBaseData[i].quantity;
                }
                break;
            case DataItemType.DAILY_QUEST:
                for (int i = 0; i < listQuestData.Count; i++)
                {
                    if (listQuestData[i].id == idItem)
                        return listQuestData[i].quantity;
                }
                break;
            case DataItemType.PROCESS_QUEST:
                for (int i = 0; i < listProcessQuest.Count; i++)
                {
                    if (listProcessQuest[i].id == idItem)
                        return listProcessQuest[i].quantity;
                }
                break;
            default:
                return 0;
        }
        return 0;
    }

    /// <summary>
    /// Returns null when no tower entry has this id.
    /// </summary>
    public TowerUpgradeInventory GetTowerUpgradeInven(int id)
    {
        for (int i =0; i < listTowerUpgrader.Count; i++)
        {
            if (listTowerUpgrader[i].id == id)
            {
                return listTowerUpgrader[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Raises the matching tower's level by one and persists it; an unknown id changes nothing.
    /// </summary>
    public void LevelUpTowerPower(int id)
    {
        for (int i = 0; i < listTowerUpgrader.Count; i++)
        {
            if (listTowerUpgrader[i].id == id)
            {
                listTowerUpgrader[i].level += 1;
                FakeServerData.SetLevelTowerUpgrade(listTowerUpgrader[i].id, listTowerUpgrader[i].level);
                return;
            }
        }
    }

    /// <summary>
    /// Falls back to 1 for an unknown id, the same starting level TowerUpgradeInventory gives by
    /// default.
    /// </summary>
    public int GetLevelTowerUpgrade(int id)
    {
        for (int i = 0; i < listTowerUpgrader.Count; i++)
        {
            if (listTowerUpgrader[i].id == id)
            {
                return listTowerUpgrader[i].level;
            }
        }
        return 1;
    }

    /// <summary>
    /// A level key absent from dicLevelsCampaign counts as 0 stars.
    /// </summary>
    public int GetStarLevel(string stringLevelID)
    {
        int numberstar;
        if (dicLevelsCampaign.ContainsKey(stringLevelID))
        {
            numberstar = dicLevelsCampaign[stringLevelID];

        }
        else
        {
            numberstar = 0;
        }
        return numberstar;
    }

	/// <summary>
	/// Inserts or overwrites the star count, then writes it to the store in both cases.
	/// </summary>
	public void SetStarLevel(string id, int numberStar)
    {
        if(dicLevelsCampaign.ContainsKey(id))
        {
            dicLevelsCampaign[id] = numberStar;
        }
        else
        {
            dicLevelsCampaign.Add(id, numberStar);
        }
        FakeServerData.SetStarALevel(id, numberStar);
    }
    
    /// <summary>
    /// Chest types other than common and mystery report 0 keys.
    /// </summary>
    public int GetKey(typeOfChest chestType)
    {
        int count = 0;
        switch (chestType)
        {
            case typeOfChest.COMMON_CHEST:
                count = commonKey;
                break;
            case typeOfChest.MYSTERY_CHEST:
                count = mysteryKey;
                break;
        }
        return count;
    }

    /// <summary>
    /// Chest types other than common and mystery are ignored.
    /// </summary>
    public void AddKey(typeOfChest chestType, int amount)
    {
        switch (chestType)
        {
            case typeOfChest.COMMON_CHEST:
                this.AddCommonKey(amount);
                break;
            case typeOfChest.MYSTERY_CHEST:
                this.AddMysteryKey(amount);
                break;
        }
    }

    /// <summary>
    /// Grants one key only when that chest's count is exactly 0; a nonzero count is left as it is.
    /// </summary>
    public void AddKeyFromChest(typeOfChest chestType)
    {
        switch (chestType)
        {
            case typeOfChest.COMMON_CHEST:
                if (commonKey == 0)
                    this.AddCommonKey(1);
                break;
            case typeOfChest.MYSTERY_CHEST:
                if (mysteryKey == 0)
                    this.AddMysteryKey(1);
                break;
        }
    }
}
