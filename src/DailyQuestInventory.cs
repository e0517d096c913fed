using UnityEngine;

/// <summary>
/// Daily quest progress: id plus count.
/// </summary>
public class DailyQuestInventory : AbstractItemInventory {

    public DailyQuestInventory(int id, int quantity)
    {
        this.id = id;
        this.quantity = quantity;
    }
}
