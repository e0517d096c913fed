/*
 * Mana bar and max-mana upgrade button for the player. Init copies the starting values from
 * PlayerController and subscribes to EventGamePlayManager events, and after that the UI changes
 * only through those events. The upgrade cost shown and checked is costUpgradeMana times
 * numberUpgradeMana, read fresh from the player each time. The button only raises an upgrade
 * request, and a new maximum reaches this view only through SendUpdateCurrentMaxMana.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ObmeLin
{
    public class ManaController : MonoBehaviour
    {
        #region fields
        public Image imgFill;
        public Text txtCurrentManaShow;
        public Text txtRequireQuantityUpdateMana;
        public Text txtMaxCurrent;
        public Text txtLevel;

        public Button btUpManaMax;


        /// <summary>
        /// xám màu mana
        /// </summary>
        public Material materialGray;

        public GameObject objNoteUpgrade;

        PlayerController playerController;
        /// <summary>
        /// chỉ nằm trong allow
        /// </summary>
        int maxMana;//Có giá trị bằng với maxInit , j chỉ là view hiện tại UI  => phải lấy maxAllow trong playerController
        float currentMana;
        /// <summary>
        /// The present cap, which UpdateTxtMana divides by for the fill fraction and which the
        /// upgrade stops raising once it reaches maxMana.
        /// </summary>
        int currentMaxMana;
        int levelCurrent;
        int levelMax;
        bool isInit;
        /// <summary>
        /// isMax latches true the first time the cap reaches maxMana; it and isEndGame each keep
        /// the upgrade hint hidden.
        /// </summary>
        bool isMax = false, isEndGame = false;
        #endregion

        void Start()
        {
        }
        public void Init(PlayerController playerController)
        {
            isInit = true;
            // This is a plain assignment to a static delegate, so this view replaces any earlier
            // mana text handler instead of adding to it.
            EventGamePlayManager.SendUpdateTxtMana = UpdateTxtMana;
            EventGamePlayManager.instance.SendUpdateCurrentMaxMana += UpdateCurrentMaxMana;
            EventGamePlayManager.instance.SendUpdateStateMana += UpdateStateMana;
            EventGamePlayManager.instance.SendRequestEndGame += EndGame;
            btUpManaMax.onClick.AddListener(ClickUpgradeMana);

            this.playerController = playerController;
            maxMana = playerController.maxManaAllow;
            currentMaxMana = playerController.currentMaxMana;
            levelCurrent = playerController.numberUpgradeMana;
            currentMana = playerController.currentMana;

            CheckEnableBtUpgradeMaxMana((int)currentMana);
            UpdateTxtRequireMana(playerController.costUpgradeMana * playerController.numberUpgradeMana);
            SetTxtMaxManaCurrent(playerController.currentMaxMana);
            UpdateCurrentMaxMana(currentMaxMana, levelCurrent);
            UpdateTxtMana(0);

        }
        void ClickUpgradeMana()
        {
            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
            // Example: costUpgradeMana 10 with numberUpgradeMana 3 needs 30 mana, so with 29.5 the
            // click only plays the sound.
            if (!isInit || currentMana < playerController.costUpgradeMana * playerController.numberUpgradeMana || currentMaxMana >= maxMana) return;

            EventGamePlayManager.instance.SendRequestUpgradeMaxMana();
        }

        void UpdateTxtMana(float quantiy)
        {
            currentMana = quantiy;
            // The fill is mana as a fraction of the current cap, so 15 of 40 gives 0.375; the text
            // keeps one decimal.
            imgFill.fillAmount = currentMana / currentMaxMana;
            txtCurrentManaShow.text = quantiy.ToString("F1") + " /" + currentMaxMana.ToString();
        }
        void UpdateCurrentMaxMana(int number, int levelCurrent)
        {
            currentMaxMana = number;
            SetTxtMaxManaCurrent(number);
            UpdateTxtRequireMana(playerController.numberUpgradeMana * playerController.costUpgradeMana);

            txtLevel.text = "LV." + levelCurrent.ToString();
            if (number >= maxMana && !isMax)
            {
                isMax = true;
                txtLevel.text = "Max";
                objNoteUpgrade.SetActive(false);
            }
        }
        void SetTxtMaxManaCurrent(int number)
        {
            txtMaxCurrent.text = "Max: " + number.ToString();
        }
        void UpdateTxtRequireMana(int number)
        {
            // Shows Max when the computed cost equals maxMana.
            if (number == maxMana)
            {
                txtRequireQuantityUpdateMana.text = "Max";
            }
            else
            {
                txtRequireQuantityUpdateMana.text = number.ToString();
            }

        }
        void UpdateStateMana(int number)
        {
            CheckEnableBtUpgradeMaxMana(number);
        }
        void CheckEnableBtUpgradeMaxMana(int number)
        {
            if (isMax || isEndGame)
            {
                objNoteUpgrade.SetActive(false);
                return;
            }

            // The hint shows when mana meets cost times level, such as 30 at cost 10 and level 3,
            // or when the cap equals maxMana.
            if (number >= playerController.costUpgradeMana * playerController.numberUpgradeMana || currentMaxMana == maxMana)
            {
                objNoteUpgrade.SetActive(true);
            }
            else
            {
                objNoteUpgrade.SetActive(false);
            }
        }
        /// <summary>
        /// After the game ends the hint stays hidden, since CheckEnableBtUpgradeMaxMana returns
        /// early on isEndGame.
        /// </summary>
        void EndGame()
        {
            objNoteUpgrade.SetActive(false);
            isEndGame = true;
        }
    }
}
