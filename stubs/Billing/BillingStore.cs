// Stand-in for the in-app billing store (namespace Billing): a purchase answers unpaid, unless a test
// has called AnswerPaidForTest(true). Host.Reset clears that. Each purchase writes
// "[Billing] Purchase <productId> paid=<true|false>" through Debug.Log.
using UnityEngine;

namespace Billing
{
    public static class BillingStore
    {
        static bool answerPaid;

        static BillingStore()
        {
            Host.ResetServices += () => answerPaid = false;
        }

        public static void Purchase(string productId, System.Action<string, bool> onResult)
        {
            bool paid = answerPaid;
            Debug.Log("[Billing] Purchase " + productId + " paid=" + (paid ? "true" : "false"));
            if (onResult != null)
            {
                onResult(productId, paid);
            }
        }

        public static void AnswerPaidForTest(bool paid)
        {
            answerPaid = paid;
        }
    }
}
