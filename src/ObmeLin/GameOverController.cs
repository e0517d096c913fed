/*
 * Runs what happens after a level ends. The game opens the win or lose panel here. The view's
 * buttons raise events on EventGamePlayManager, and this class answers them by spending stamina
 * and then loading the next level, the same level or the main menu. Next and restart both cost the
 * level reward's quantityExp in stamina, and open the stamina exchange popup when the player has
 * too little.
 */
using ObmeLin.Config;
using ObmeLin.Model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace ObmeLin
{
    /// <summary>
    /// Controller o điều khiển game over y/c phân Player win hay lose bên ngoài đưa về
    /// y/c quyền hạn của appController ko cho phép, điều khiển nhiều cái chả liên quan đến gameOverController nữa
    /// y/c dùng quản lý gameMannager hoặc hub đưa tin cho viewController
    /// </summary>
    public class GameOverController : MonoBehaviour
    {
        #region fields
        GameOverView gameOverView;
        const string mainMenuSceneName = "00 MainMenu";
        #endregion

        void Awake()
        {
            gameOverView = GetComponent<GameOverView>();

            // These handlers are subscribed before gameOverView.Init wires the buttons, so they
            // are in place before any button can raise the events.
            EventGamePlayManager.instance.SendNextLevel += OnClickNext;
            EventGamePlayManager.instance.SendReloadLevel += OnClickRestart;
            EventGamePlayManager.instance.SendGoToMainMenu += OnClickGoToMainMenu;


            gameOverView.Init();
        }
        public void OpenWinPanel(int numberStar, RewardCampaign rewarder, List<bool> listCard, List<bool> listEquip, bool allowGoNext,bool isAllowReceivedDiamond)
        {
            // The star coroutine starts here but waits half a second before its first step, so the
            // texts SetDataWin fills in the same frame are ready for its bonus animation.
            OpenGameOver(true, numberStar);
            AudioAssistant.Shot(StringHelper.WIN);
            gameOverView.SetDataWin(rewarder,listCard, listEquip, numberStar,isAllowReceivedDiamond);
            gameOverView.SetInteractiveNext(allowGoNext);
        }
        public void OpenLosePanel()
        {
            AudioAssistant.Shot(StringHelper.LOSE);
            OpenGameOver(false, 0);
        }
        void OpenGameOver(bool setWin, int numberStar)
        {
            gameOverView.OpenPanel(setWin);
            gameOverView.ShowAnimStar(numberStar);
        }

        void OnClickNext()
        {

            // The next level is found by id through its chapter and priced at the current
            // difficulty; for example, quantityExp 6 with stamina 5 opens the popup and spends
            // nothing.
            int nextLvlID = GameMannager.currentLevelCampaignId + 1;//lấy level hiện tại rồi kiểm tra leveldata ya
            ChapterCampaign currentChapter = DataController.Instance.shopdataController.GetChapterByIdLvl(nextLvlID);
            RewardCampaign rewardMode = currentChapter.GetLvlById(nextLvlID).GetReward(GameMannager.levelDifficult);

            int playerStamina = DataController.Instance.userController.stamina;
            if (rewardMode.quantityExp > playerStamina)
            {
                PopUpManager.instance.AskForExchangeStamina();
                return;
            }
            DataController.Instance.userController.AddStamina(-(rewardMode.quantityExp));
            // The static level id and reward are updated before the reload, so the reloaded scene
            // and a later restart use the new level.
            GameMannager.currentLevelCampaignId = nextLvlID;
            GameMannager.currentLevelReward = rewardMode;
            GameMannager.LoadSceneWithLoading(SceneManager.GetActiveScene().name);
        }
        void OnClickGoToMainMenu()
        {
            GameMannager.LoadSceneWithLoading(mainMenuSceneName);

        }
        void OnClickRestart()
        {
            int quantity = DataController.Instance.userController.stamina;
            if (GameMannager.currentLevelReward.quantityExp > quantity)
            {
                PopUpManager.instance.AskForExchangeStamina();
                return;
            }

            DataController.Instance.userController.AddStamina(-(GameMannager.currentLevelReward.quantityExp));

            // Restart reloads at once without the loading screen, after charging the stored
            // reward's quantityExp.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
