using UnityEngine;


namespace ObmeLin
{
    /// <summary>
    /// Owns the player's mana: regenerates it up to the current cap and raises the cap on request.
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        #region fields
        [SerializeField]
        ManaController manaController;
        [SerializeField]
        float manaRegenPerSecond = 1f;
        [SerializeField]
        int manaStepPerUpgrade = 5;

        public int maxManaAllow = 20;
        public int currentMaxMana = 10;
        public int numberUpgradeMana = 1;
        public int costUpgradeMana = 5;
        public float currentMana;
        #endregion

        void Start()
        {
            EventGamePlayManager.instance.SendRequestUpgradeMaxMana += UpgradeMaxMana;
            manaController.Init(this);
        }

        void Update()
        {
            currentMana = Mathf.Min(currentMana + manaRegenPerSecond * Time.deltaTime, currentMaxMana);
            SendMana();
        }

        void UpgradeMaxMana()
        {
            // The cost is paid at the current upgrade count, then the count goes up, so the next
            // upgrade costs one step more.
            currentMana -= costUpgradeMana * numberUpgradeMana;
            numberUpgradeMana++;
            currentMaxMana = Mathf.Min(currentMaxMana + manaStepPerUpgrade, maxManaAllow);

            if (EventGamePlayManager.instance.SendUpdateCurrentMaxMana != null) EventGamePlayManager.instance.SendUpdateCurrentMaxMana(currentMaxMana, numberUpgradeMana);
            SendMana();
        }

        void SendMana()
        {
            if (EventGamePlayManager.SendUpdateTxtMana != null) EventGamePlayManager.SendUpdateTxtMana(currentMana);
            if (EventGamePlayManager.instance.SendUpdateStateMana != null) EventGamePlayManager.instance.SendUpdateStateMana((int)currentMana);
        }
    }
}
