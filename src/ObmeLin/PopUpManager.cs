/*
 * Exposes the scene's popup manager through a static instance set in Awake; AskForExchangeStamina
 * opens the stamina exchange panel by activating its object.
 */
using UnityEngine;


namespace ObmeLin
{
    public class PopUpManager : MonoBehaviour
    {
        #region fields
        public static PopUpManager instance;

        [SerializeField]
        GameObject objExchangeStamina;
        #endregion

        void Awake()
        {
            instance = this;
        }

        public void AskForExchangeStamina()
        {
            objExchangeStamina.SetActive(true);
        }
    }
}
