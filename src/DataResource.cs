using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sprites of the shop data. listIconGem follows GemIndex, listAvatarHeroes the order of
/// ShopDataController.listDataHeroes and listAvatarItems the order of listDataItems.
/// </summary>
[CreateAssetMenu(menuName = "ScriptableObject/DataResource", fileName = "DataResource.asset")]
public class DataResource : ScriptableObject
{
    public List<Sprite> listIconGem = new List<Sprite>();
    public List<Sprite> listAvatarHeroes = new List<Sprite>();
    public List<Sprite> listAvatarItems = new List<Sprite>();
    public Sprite boarderCard;
    public Sprite boarderItem;
}
