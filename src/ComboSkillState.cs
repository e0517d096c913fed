using UnityEngine;

/// <summary>
/// Item slots of one combo; the combo is done when every slot is equipped.
/// </summary>
[System.Serializable]
public class ComboSkillState
{
    public const int NUMBER_ITEMS_COMBO = 6;

    public bool[] itemsState = new bool[NUMBER_ITEMS_COMBO];

    public bool isComboDone()
    {
        for (int i = 0; i < itemsState.Length; i++)
        {
            if (!itemsState[i])
                return false;
        }
        return true;
    }
}
