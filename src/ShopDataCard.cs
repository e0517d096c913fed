/*
 * Card shop asset adding a starting rarity and a checkVersion number.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/DataShopCards", fileName = "DataCard.asset")]
public class ShopDataCard : AbstractItemShop
{
    public Rarity theStartRarity;
    public int checkVersion;
}
