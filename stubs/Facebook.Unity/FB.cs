// Stand-in for the Facebook Unity SDK (Facebook.Unity): FB.Init marks the SDK initialised and calls
// back; every call writes one line "[FB] <call> ..." through Debug.Log.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        static FB()
        {
            // Host.Reset sets IsInitialized back to false; the real SDK has no such reset.
            Host.ResetServices += () => IsInitialized = false;
        }

        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            Debug.Log("[FB] Init");
            if (onInitComplete != null)
            {
                // The callback runs before Init returns; the real SDK calls back later, once it is
                // ready.
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            Debug.Log("[FB] ActivateApp");
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            string line = "[FB] LogAppEvent " + logEvent;
            if (valueToSum.HasValue)
            {
                line += " valueToSum=" + Text(valueToSum.Value);
            }
            Debug.Log(line + Pairs(parameters));
        }

        public static void LogPurchase(float amount, string currency, Dictionary<string, object> parameters)
        {
            Debug.Log("[FB] LogPurchase amount=" + Text(amount) + " currency=" + Text(currency) + Pairs(parameters));
        }

        static string Pairs(Dictionary<string, object> parameters)
        {
            string text = "";
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> pair in parameters)
                {
                    text += " " + pair.Key + "=" + Text(pair.Value);
                }
            }
            return text;
        }

        static string Text(object value)
        {
            return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
