/*
 * Shows the win and lose panels. OpenPanel picks the panel. SetDataWin fills the reward texts and
 * creates one icon per granted card or item. ShowAnimStar runs a timed coroutine that plays the
 * Spine animation, reveals the stars, then fades and slides in the reward information before
 * making it interactive again. The buttons only raise EventGamePlayManager events and play a click
 * sound, and the isWin field carries OpenPanel's choice into the coroutine.
 */
using ObmeLin.Model;
using DG.Tweening;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace ObmeLin
{
    /// <summary>
    /// Đảm nhiệm những công việc sear ngoài ý muốn giống như showTextCoin ya vậy
    /// </summary>
    public class GameOverView : MonoBehaviour
    {
        #region fields
        [SerializeField]
        GameObject objWin, objLose;
        [SerializeField]
        Button btnNext, btnRestart, btnMenu, btnQuit, btnPlayAgain;

        [SerializeField]
        Text txtCoin, txtExp, txtGem;
        [SerializeField]
        RewardItemElement elementReward;
        [SerializeField]
        Transform transElementParent;
        [SerializeField]
        /// <summary>
        /// Nếu mà có thêm cái gi chì thêm vào đây nha
        /// </summary>
        GameObject[] starListObject;
        [SerializeField]
        Animation[] listAnimationStar;
        [SerializeField]
        string[] listString;

        [SerializeField]
        SkeletonGraphic skeletonGraphicWin;
        [SerializeField]
        SkeletonGraphic skeletonGraphicLose;

        bool isWin;
        [SerializeField]
        Transform startWinTrans, endAnim;
        [SerializeField]
        CanvasGroup canvasGroupInformation;
        [SerializeField]
        GameObject winBoomEffect, loseBoomEffect;
        #endregion

        public void OpenPanel(bool isWin)
        {
            objWin.SetActive(isWin);
            objLose.SetActive(!isWin);

            // Kept for IDoStar, which picks the win or lose Spine animation from it.
            this.isWin = isWin;

            if (isWin)
            {
                // A win starts the panel at startWinTrans with the information invisible; IDoStar
                // later slides it to endAnim's x and fades the information in.
                objWin.transform.position = startWinTrans.position;
                canvasGroupInformation.alpha = 0;
            }
        }

        void BoomShow()
        {
            // Both effects are switched on whatever the outcome.
            winBoomEffect.SetActive(true);
            loseBoomEffect.SetActive(true);
            AudioAssistant.Shot(StringHelper.WIN_BOARD);
        }

        public void SetDataWin(RewardCampaign rewarder, List<bool> listCard, List<bool> listEquip, int numberStar,bool isAllowReceivedDiamond)
        {
            // With a null reward the texts, stars and icons keep their earlier state.
            if (rewarder == null)
            {
                Debug.Log("Reward is null");
                return;
            }
            txtCoin.text = string.Format("+ {0}", rewarder.quantityCoin);


            txtExp.text = string.Format("+ {0}", rewarder.quantityExp);

            txtGem.text = string.Format("+ {0}", rewarder.quantityDiamond);
            // Hiding the gem text also keeps DoAnimTextBonus from animating it.
            txtGem.gameObject.SetActive(isAllowReceivedDiamond);

            int i = 0;
            // All stars are hidden here so IDoStar can reveal only the earned ones.
            for (i = 0; i < starListObject.Length; i++)
            {
                starListObject[i].SetActive(false);
            }

            Sprite boarder;
            Sprite avatar;
            int id = 0;
            if (rewarder.listCards.Count > 0)
            {
                for (i = 0; i < rewarder.listCards.Count; i++)
                {
                    // listCard is read with the same index as rewarder.listCards, so it needs at
                    // least as many entries, and a false entry skips that card; listEquip pairs
                    // with listItems the same way.
                    if (!listCard[i])
                    {
                        continue;
                    }
                    id = rewarder.listCards[i].id;
                    avatar = DataController.Instance.GetAvatarHeroesByIDCards(id);
                    boarder = DataController.Instance.GetBoarderItemOrCard(id, DataItemType.CARD_PIECE);
                    AddNewRewardItemShow(boarder, avatar);
                }
            }
            if (rewarder.listItems.Count > 0)
            {
                for (i = 0; i < rewarder.listItems.Count; i++)
                {
                    if (!listEquip[i])
                    {
                        continue;
                    }
                    id = rewarder.listItems[i].id;
                    avatar = DataController.Instance.GetItemAvatar(id);
                    boarder = DataController.Instance.GetBoarderItemOrCard(id, DataItemType.EQUIPMENT);
                    AddNewRewardItemShow(boarder, avatar);
                }
            }

            if (SceneGameController.instance.isTut)
            {
                btnNext.gameObject.SetActive(false);
                btnRestart.gameObject.SetActive(false);
            }
        }
        public void SetInteractiveNext(bool istrue)
        {
            btnNext.interactable = istrue;
        }
        /// <summary>
        /// Timing example with three star slots and two stars: stars appear at 0.5 s and 1.0 s, and
        /// the third slot just waits until 1.5 s. The information fades in and the panel slides at
        /// 2.0 s, and input returns at 2.5 s.
        /// </summary>
        IEnumerator IDoStar(int numberStar)
        {
            SetWinLoseAnimation(isWin);

            //TẮT THẰNG ABS CANVAS ĐI
            canvasGroupInformation.interactable = false;
            // starListObject and listString use the same index as listAnimationStar, so each needs
            // an entry for every star shown.
            for (int i = 0; i < listAnimationStar.Length; i++)
            {
                yield return Yielders.Get(0.5f);

                if (i < numberStar)
                {
                    starListObject[i].SetActive(true);
                    listAnimationStar[i].Play(listString[i]);
                }
            }
            yield return Yielders.Get(0.5f);

            canvasGroupInformation.DOFade(1, 0.5f);
            DoAnimTextBonus();

            objWin.transform.DOMoveX(endAnim.position.x, 0.5f);

            yield return Yielders.Get(0.5f);
            // An interstitial is shown only when the campaign controller allows it and
            // IsAllowShowAds passes, and input is restored either way; a SceneCampaignController
            // must exist in the scene for this lookup.
            if (!FindObjectOfType<SceneCampaignController>().IsAllowShow())
            {
                canvasGroupInformation.interactable = true;
            }
            else
            {
                if (DataController.Instance.userController.IsAllowShowAds())
                {
                    Singleton<AdmobAds>.Instance.ShowInterstitial(null, null);
                }
                canvasGroupInformation.interactable = true;
            }


            GameMannager.isWillShowAnim = false;
        }
        void DoAnimTextBonus()
        {
            // Each text replays the value it already holds with numeral scrambling over one
            // second, so SetDataWin must set it first.
            txtCoin.DOText(txtCoin.text, 1, true, ScrambleMode.Numerals);

            txtExp.DOText(txtExp.text, 1, true, ScrambleMode.Numerals);

            if (txtGem.gameObject.activeInHierarchy)
            {
                txtGem.DOText(txtGem.text, 1, true, ScrambleMode.Numerals);
            }

        }
        public void SetWinLoseAnimation(bool isWin)
        {
            // Track 0 plays start once and then loops idle, queued with a 1.8 s delay on a win and
            // none on a loss; the boom effects follow 0.25 s later either way.
            if (isWin)
            {
                skeletonGraphicWin.AnimationState.SetAnimation(0, "start", false);
                Invoke(nameof(BoomShow), 0.25f);
                skeletonGraphicWin.AnimationState.AddAnimation(0, "idle", true, 1.8f);
            }
            else
            {
                skeletonGraphicLose.AnimationState.SetAnimation(0, "start", false);
                Invoke(nameof(BoomShow), 0.25f);
                skeletonGraphicLose.AnimationState.AddAnimation(0, "idle", true, 0f);
            }
        }
        public void ShowAnimStar(int numberStar)
        {
            StartCoroutine(IDoStar(numberStar));
        }

        /// <summary>
        /// PHƯƠNG THỨC THÊM DỮ LIỆU ITEM , TỪ VIỆC XỬ LÝ ITEM NGOÀI RA , ĐẢM NHIỆM VỤ TẠO OBJECT CHO KHÍT
        /// </summary>
        void AddNewRewardItemShow(Sprite bounder, Sprite avatar)
        {
            // Each call makes a new instance under transElementParent, and SetData activates it,
            // so the prefab may stay inactive.
            RewardItemElement element = Instantiate(elementReward);
            element.transform.SetParent(transElementParent, false);

            element.SetData(bounder, avatar);
        }

        public void Init()
        {
            //Add event menu
            btnNext.onClick.AddListener(OnClickNext);
            // Both restart buttons raise the reload event, and both menu and quit raise the main
            // menu event.
            btnMenu.onClick.AddListener(OnClickGoToMainMenu);
            btnRestart.onClick.AddListener(OnClickRestart);
            btnPlayAgain.onClick.AddListener(OnClickRestart);
            btnQuit.onClick.AddListener(OnClickGoToMainMenu);
        }

        void OnClickNext()
        {
            // When nothing is subscribed the click does nothing but play the sound.
            if (EventGamePlayManager.instance.SendNextLevel != null) EventGamePlayManager.instance.SendNextLevel();
            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        }
        void OnClickGoToMainMenu()
        {

            if (EventGamePlayManager.instance.SendGoToMainMenu != null) EventGamePlayManager.instance.SendGoToMainMenu();
            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        }
        void OnClickRestart()
        {

            if (EventGamePlayManager.instance.SendReloadLevel != null) EventGamePlayManager.instance.SendReloadLevel();
            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        }
    }
}
