/*
 * One reward icon on the game over panel; SetData fills in the frame and avatar and shows it.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ObmeLin
{
    public class RewardItemElement : MonoBehaviour
    {
        #region fields
        [SerializeField]
        Image imgBounder, imgAvatar;
        [SerializeField]
        GameObject objectCanvas;
        [SerializeField]
        int order;
        Canvas newOrderCanvas;
        #endregion

        private void Start()
        {
            // A Canvas with overrideSorting on the UI layer lets the inspector's order value draw
            // this canvas object apart from its parent canvas.
            newOrderCanvas = objectCanvas.AddComponent<Canvas>();
            newOrderCanvas.overrideSorting = true;
            newOrderCanvas.sortingLayerName = "UI";
            newOrderCanvas.sortingOrder = order;
        }

        public void SetData(Sprite bounder, Sprite avatar)
        {
            imgBounder.sprite = bounder;
            imgAvatar.sprite = avatar;
            gameObject.SetActive(true);
        }

        public void SetOff()
        {
            gameObject.SetActive(false);
        }
    }
}
