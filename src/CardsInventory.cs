using UnityEngine;

/// <summary>
/// Hero card pieces: id plus count.
/// </summary>
public class CardsInventory : AbstractItemInventory {

    public CardsInventory(int id, int quantity)
    {
        this.id = id;
        this.quantity = quantity;
    }
}
