using UnityEngine;

/// <summary>
/// Equipment asset.
/// </summary>
public class ShopDataItem : AbstractItemShop
{
}
