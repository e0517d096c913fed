/*
 * Sends a product id to the billing store, and on a paid answer finds the gem offer with that id
 * and adds its gems and stamina to the player profile.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sells the gem offers through the store. Only a paid answer grants the offer.
/// </summary>
public class InAppShop : MonoBehaviour
{
    public static InAppShop instance;

    [SerializeField]
    private List<GemData> listGemData = new List<GemData>();

    private void Awake()
    {
        // The last instance to wake replaces any earlier one.
        instance = this;
    }

    public void BuyProduct(string id)
    {
        Billing.BillingStore.Purchase(id, OnPurchaseResult);
    }

    private void OnPurchaseResult(string id, bool isPaid)
    {
        if (!isPaid)
        {
            return;
        }
        GemData data = listGemData.Find(g => g.id == id);
        // A product id with no entry in listGemData grants nothing.
        if (data == null)
        {
            return;
        }
        DataController.Instance.userController.AddGem(data.amountGem);
        DataController.Instance.userController.AddStamina(data.amountStamina);
    }
}
