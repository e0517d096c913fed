/*
 * Asset type for daily quest shop entries, adding nothing to AbstractItemShop.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/DataShopDailyQuest", fileName = "DailyQuest_1.asset")]
public class ShopDailyQuest : AbstractItemShop
{
}
