using UnityEngine;

/// <summary>
/// Base of the inventory records: an item id and its count.
/// </summary>
[System.Serializable]
public class AbstractItemInventory
{
    public int id;
    public int quantity;
}
