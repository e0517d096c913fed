/*
 * Tower upgrade entry whose level starts at 1 unless given; both constructors set quantity to 1.
 */
using UnityEngine;

public class TowerUpgradeInventory : AbstractItemInventory {

    public int level;

    public TowerUpgradeInventory()
    {
        level = 1;
        this.quantity = 1;
    }


    public TowerUpgradeInventory(int id, int level)
    {
        this.id = id;
        this.level = level;
        this.quantity = 1;
    }
}
