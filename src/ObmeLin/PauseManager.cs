/*
 * Pause popup: OpenPause shows it and freezes scaled time, and resume, retry and quit each set
 * time scale back to 1 before hiding the popup or leaving the scene. The two sliders pass their
 * values straight to AudioAssistant's music and effect volumes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace ObmeLin
{
    public class PauseManager : MonoBehaviour
    {
        #region Fields
        /// <summary>
        /// BTN
        /// </summary>
        [SerializeField]
        Button btnQuit;
        [SerializeField]
        Button btnResume;
        [SerializeField]
        Button btnRetry;

        [SerializeField]
        Slider sldSFX;
        [SerializeField]
        Slider sldSound;

        [SerializeField]
        Image imgPause;
        [SerializeField]
        Sprite sprPauseOn, sprPauseOff;


        BackObj backBtnThis;
        #endregion

        void Awake()
        {
            btnQuit.onClick.AddListener(Quit);
            btnResume.onClick.AddListener(Resume);
            btnRetry.onClick.AddListener(Retry);
            backBtnThis = GetComponent<BackObj>();
            // Hiding through BackObj also resumes, so a back press restores time as well.
            backBtnThis.delegateOnThisPopUpHide += Resume;

            // The sliders are set before their listeners are added, so loading the saved volumes
            // does not call the change methods.
            sldSFX.value = AudioAssistant.instance.sfxVolume;
            sldSound.value = AudioAssistant.instance.musicVolume;

            sldSFX.onValueChanged.AddListener(SetSliderSFX);
            sldSound.onValueChanged.AddListener(SetSliderSound);
        }

        [ContextMenu("OpenPause")]
        public void OpenPause()
        {
            gameObject.SetActive(true);
            imgPause.sprite = sprPauseOn;
            Time.timeScale = 0;
            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        }
        void Resume()
        {
            gameObject.SetActive(false);
            Time.timeScale = 1;
            imgPause.sprite = sprPauseOff;
            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        }
        void SetSliderSound(float value)
        {
            AudioAssistant.instance.ChangeMusicVolume(value);
        }
        void SetSliderSFX(float value)
        {
            AudioAssistant.instance.ChangeSFXVolume(value);
        }
        void Retry()
        {
            // Time.timeScale carries over across scene loads, so it is reset before reloading.
            Time.timeScale = 1;
            imgPause.sprite = sprPauseOff;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        }
        void Quit()
        {
            Time.timeScale = 1;
            imgPause.sprite = sprPauseOff;
            // Quit goes through the loading screen to the lobby scene name found in DataConfig,
            // while Retry loads at once.
            GameMannager.LoadSceneWithLoading(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE]);
            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        }
    }
}
