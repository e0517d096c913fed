/*
 * Tutorial overlay for the first level: it shows or hides the dark and white masks, the NPC and
 * the pointing hand on request, and its button asks EventGamePlayManager for the next tutorial
 * step.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ObmeLin
{
    public class UITutorialLevel0 : MonoBehaviour
    {
        #region fields
        public Canvas canvasUI;
        public Button btTutorial;

        public GameObject objMaskDark;
        public GameObject objMaskWhite;
        public GameObject objNPC;
        public GameObject objNPCCHaracter;
        public GameObject objTxt;
        public Text txtNPC;
        public GameObject objHand;
        public GameObject iconHand;
        #endregion


        private void Start()
        {
            btTutorial.onClick.AddListener(RequestNextStepTut);
            // iconHand must carry a Canvas; overriding its sorting lets the hand draw by its own
            // order rather than its parent's.
            iconHand.GetComponent<Canvas>().overrideSorting = true;
        }
        public void Init()
        {
            canvasUI.worldCamera = Camera.main;
        }
        void RequestNextStepTut()
        {
            // Invoke runs without a null check, so a handler must be on SendRequestNextStepTut
            // before the button is pressed.
            EventGamePlayManager.instance.SendRequestNextStepTut.Invoke();
        }

        public void SetActiveMaskALL(bool isActive)
        {
            objMaskDark.SetActive(isActive);
            objMaskWhite.SetActive(isActive);
        }

        public void SetActiveNPC(bool isActive)
        {
            objNPC.SetActive(isActive);
        }

        public void SetActiveHand(bool isActive)
        {
            objHand.SetActive(isActive);
        }
        public void SetPositionHand(Vector3 posNew)
        {
            objHand.transform.position = posNew;
        }
    }
}
