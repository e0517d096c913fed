/*
 * Asset type for base data shop entries; it only inherits id and name.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/DataShopBaseDatas", fileName = "BaseData_1.asset")]
public class ShopDataBaseData : AbstractItemShop
{
    
}
