/*
 * Sets up the game scene's tutorial overlay. Awake decides whether this is the tutorial, then
 * Start initialises the HP display on every level. On campaign level 0 it also initialises the
 * overlay and listens for the tutorial's next-step event, which hides it again. On other levels
 * the overlay is hidden from the start.
 */
using UnityEngine;


namespace ObmeLin
{
    public class SceneGameController : MonoBehaviour
    {
        #region fields
        public static SceneGameController instance;

        [SerializeField]
        UITutorialLevel0 uiTutorialLevel0;
        [SerializeField]
        UIShowTakeHpController uiShowTakeHpController;

        /// <summary>
        /// True on the tutorial level, campaign level 0.
        /// </summary>
        public bool isTut { get; private set; }
        #endregion

        void Awake()
        {
            instance = this;
            // Computed in Awake, so the Start methods of other objects in the scene already read
            // the right value.
            isTut = GameMannager.currentLevelCampaignId == 0;
        }

        void Start()
        {
            uiShowTakeHpController.Init();
            // The overlay shows only on the tutorial level.
            uiTutorialLevel0.gameObject.SetActive(isTut);
            if (isTut)
            {
                uiTutorialLevel0.Init();
                EventGamePlayManager.instance.SendRequestNextStepTut += NextStepTut;
            }
        }

        void NextStepTut()
        {
            uiTutorialLevel0.gameObject.SetActive(false);
        }
    }
}
