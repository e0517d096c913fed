using System.Collections.Generic;
using UnityEngine;


namespace ObmeLin
{
    /// <summary>
    /// One WaitForSeconds per length, reused by every coroutine that waits that long.
    /// </summary>
    public static class Yielders
    {
        #region fields
        static Dictionary<float, WaitForSeconds> timeInterval = new Dictionary<float, WaitForSeconds>();
        #endregion

        public static WaitForSeconds Get(float seconds)
        {
            WaitForSeconds wait;
            if (!timeInterval.TryGetValue(seconds, out wait))
            {
                wait = new WaitForSeconds(seconds);
                timeInterval.Add(seconds, wait);
            }
            return wait;
        }
    }
}
