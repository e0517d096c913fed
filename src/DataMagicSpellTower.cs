/*
 * Asset holding fifty upgrade values for a magic spell tower by default.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "ScriptableObject/DataMagicSpell", fileName = "MagicSpell.asset")]
public class DataMagicSpellTower : ScriptableObject
{
    [Header("Parameter Upgrade")]
    public float[] listInfoUpdate = new float[50];
}
