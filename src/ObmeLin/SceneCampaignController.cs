using UnityEngine;


namespace ObmeLin
{
    public class SceneCampaignController : MonoBehaviour
    {
        #region fields
        [SerializeField]
        bool isAllowShow;
        #endregion

        /// <summary>
        /// Whether this scene allows an interstitial after the game-over panel.
        /// </summary>
        public bool IsAllowShow()
        {
            return isAllowShow;
        }
    }
}
