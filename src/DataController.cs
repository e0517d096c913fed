using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the game data assets and the player profile beside it. The first instance is kept across
/// scenes; later copies destroy their GameObject, as ProfileUserController does.
/// </summary>
public class DataController : MonoBehaviour
{
    public static DataController Instance;

    public ShopDataController shopdataController;
    public DataResource dataResource;
    public ProfileUserController userController;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
            shopdataController = Resources.Load<ShopDataController>("DataShopController");
            dataResource = Resources.Load<DataResource>("DataResource");
            userController = GetComponent<ProfileUserController>();
        }
        else if (Instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// The type of an id is the shop list that holds it; NONE when no list does.
    /// </summary>
    public DataItemType GetTypeItem(int id)
    {
        if (IndexOfId(shopdataController.listBaseData, id) >= 0)
            return DataItemType.BASE_USER_DATA;
        if (IndexOfId(shopdataController.listDataCards, id) >= 0)
            return DataItemType.CARD_PIECE;
        if (IndexOfId(shopdataController.listDataItems, id) >= 0)
            return DataItemType.EQUIPMENT;
        if (IndexOfId(shopdataController.listShopDailyQuest, id) >= 0)
            return DataItemType.DAILY_QUEST;
        if (IndexOfId(shopdataController.listShopProcessQuest, id) >= 0)
            return DataItemType.PROCESS_QUEST;
        return DataItemType.NONE;
    }

    /// <summary>
    /// A hero and its card stand at the same index of listDataHeroes and listDataCards.
    /// </summary>
    public int IdHeroToIdCard(int idHero)
    {
        int index = IndexOfId(shopdataController.listDataHeroes, idHero);
        return shopdataController.listDataCards[index].id;
    }

    public Sprite GetAvatarHeroesByIDCards(int idCard)
    {
        int index = IndexOfId(shopdataController.listDataCards, idCard);
        return index >= 0 ? dataResource.listAvatarHeroes[index] : null;
    }

    public Sprite GetItemAvatar(int idItem)
    {
        int index = IndexOfId(shopdataController.listDataItems, idItem);
        return index >= 0 ? dataResource.listAvatarItems[index] : null;
    }

    public Sprite GetBoarderItemOrCard(int id, DataItemType type)
    {
        return type == DataItemType.CARD_PIECE ? dataResource.boarderCard : dataResource.boarderItem;
    }

    static int IndexOfId<T>(List<T> list, int id) where T : AbstractItemShop
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
                return i;
        }
        return -1;
    }
}
