/*
 * Inventory entry for process quest data, built from an id and quantity.
 */
using UnityEngine;

public class ProcessQuestInventory : AbstractItemInventory
{

    public ProcessQuestInventory(int id, int quantity)
    {
        this.id = id;
        this.quantity = quantity;
    }
}
