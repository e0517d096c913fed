using UnityEngine;

/// <summary>
/// Base user data value (coin, gem, stamina, ...): id plus value.
/// </summary>
public class BaseDataInventory : AbstractItemInventory {

    public BaseDataInventory(int id, int quantity)
    {
        this.id = id;
        this.quantity = quantity;
    }
}
