/*
 * Holds one owned hero's progress: level, rarity, star count, four skill levels and five combo
 * states. The star value ties these together: GetCurrentComboState reads the combo at index star,
 * and IndexApply searches from star onward for a finished combo. The first three constructors
 * differ only in whether they take level and star, and each builds five fresh combo states, with
 * skill levels starting at 1. The last constructor adopts the given list and array as they are.
 */
using UnityEngine;

[System.Serializable]
public class HeroesInventory : AbstractItemInventory
{
    /// <summary>
    /// Indexed 0 to 3 by UpgradeSkill. The last constructor stores the caller's array itself, so
    /// later upgrades change that same array.
    /// </summary>
    public int[] levelSkill = { 1, 1, 1, 1 };
    public int level;
    public int levelRarity;
    public int star;
    public System.Collections.Generic.List<ComboSkillState> listComboSkillState;

    public HeroesInventory(int paraID,  int levelRarity)
    {
        this.id = paraID;
        this.quantity = 1;
        this.level = 1;
        star = 0;
        this.levelRarity = levelRarity;
        listComboSkillState = new System.Collections.Generic.List<ComboSkillState>(5)
        {
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState()
        };
    }

    public HeroesInventory(int paraID, int levelRarity, int levelHero)
    {
        this.id = paraID;
        this.quantity = 1;
        this.level = levelHero;
        star = 0;
        this.levelRarity = levelRarity;
        listComboSkillState = new System.Collections.Generic.List<ComboSkillState>(5)
        {
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState()
        };
    }

    public HeroesInventory(int paraID, int levelRarity, int levelHero, int starHero)
    {
        this.id = paraID;
        this.quantity = 1;
        this.level = levelHero;
        this.star = starHero;
        this.levelRarity = levelRarity;
        listComboSkillState = new System.Collections.Generic.List<ComboSkillState>(5)
        {
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState(),
            new ComboSkillState()
        };
    }


    public HeroesInventory(int paraID, int levelRarity, int levelHero, int starHero, System.Collections.Generic.List<ComboSkillState> listCombo, int[] levelSkill)
    {
        this.id = paraID;
        this.quantity = 1;
        this.level = levelHero;
        this.star = starHero;
        this.levelRarity = levelRarity;
        this.levelSkill = levelSkill;
        this.listComboSkillState = listCombo;
    }

    /// <summary>
    /// Valid only while star indexes into the list; with the five default states that means star 0
    /// to 4.
    /// </summary>
    public ComboSkillState GetCurrentComboState()
    {
        return listComboSkillState[star];
    }

    public void UpgradeSkill(int index)
    {
        levelSkill[index]++;
    }

    /// <summary>
    /// x picks the combo state and y the item slot within it; this method only ever sets the flag
    /// to true.
    /// </summary>
    public void EquipItem(Int2 index)
    {
        listComboSkillState[index.x].itemsState[index.y] = true;
    }

    /// <summary>
    /// Returns -1 at star 4, or when no combo from star onward is done. For example, with star 1,
    /// combo 1 unfinished and combo 2 done, the loop returns 2.
    /// </summary>
    public int IndexApply()
    {
        int result = -1;
        if (star == 4)
            return result;
        for (int i = star; i < listComboSkillState.Count; i++)
        {
            if(listComboSkillState[i].isComboDone())
            {
                result = i;
                break;
            }
        }
        return result;
    }
}
