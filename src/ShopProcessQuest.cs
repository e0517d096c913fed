using UnityEngine;

/// <summary>
/// Marker asset for a process quest counter id.
/// </summary>
public class ShopProcessQuest : AbstractItemShop
{
}
