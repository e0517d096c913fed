using UnityEngine;

/// <summary>
/// Where an item drops: chapter and level indexes, and the difficulty.
/// </summary>
public struct LevelElementData
{
    public Int2 indexLevel;
    public LevelDifficult levelDiff;
}
