using System;
using UnityEngine;


namespace ObmeLin
{
    /// <summary>
    /// Closes its popup on the back key (Escape) while the popup is active.
    /// </summary>
    public class BackObj : MonoBehaviour
    {
        #region fields
        public Action delegateOnThisPopUpHide;
        #endregion

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (delegateOnThisPopUpHide != null) delegateOnThisPopUpHide();
            }
        }
    }
}
