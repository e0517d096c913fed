/*
 * Asset for one gem pack. GemItem reads id for purchase, index for its icon, and priceLocal and
 * descriptText for its labels. The Odin ShowIf attributes show dailyDay only when isDaily is set.
 */
using UnityEngine;
using Sirenix.OdinInspector;
[CreateAssetMenu(menuName = "ScriptableObject/GemData",fileName = "GemData.asset")]
public class GemData : ScriptableObject
{
    public string id;
    public GemIndex index;
    public string descriptText;
    [TextArea]public string priceLocal;
    public int amountGem;
    public int amountStamina;
    public bool isDaily;
    [ShowIf("isDaily")]
    public int dailyDay;
    public bool isRewardAtDailyQuest;
    [ShowIf("isRewardAtDailyQuest")]
    public DailyQuestTypeId typeAddDailyQuest;
    public bool isOnlyBuyOnce;
    public bool isHot;
}
