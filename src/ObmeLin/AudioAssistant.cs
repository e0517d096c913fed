using System.Collections.Generic;
using UnityEngine;


namespace ObmeLin
{
    /// <summary>
    /// Sound player kept from the first scene on. The volumes are stored in PlayerPrefs.
    /// </summary>
    public class AudioAssistant : MonoBehaviour
    {
        #region fields
        public static AudioAssistant instance;

        const string KEY_SFX_VOLUME = "SFX_VOLUME";
        const string KEY_MUSIC_VOLUME = "MUSIC_VOLUME";

        [SerializeField]
        AudioSource music;
        [SerializeField]
        AudioSource sfx;
        [SerializeField]
        List<AudioClip> listClips = new List<AudioClip>();

        public float sfxVolume { get; private set; }
        public float musicVolume { get; private set; }
        #endregion

        void Awake()
        {
            // A copy that comes with a later scene load removes itself; the first one stays.
            if (instance != null && instance != this)
            {
                Destroy(gameObject);
                return;
            }
            instance = this;
            DontDestroyOnLoad(gameObject);

            sfxVolume = PlayerPrefs.GetFloat(KEY_SFX_VOLUME, 1f);
            musicVolume = PlayerPrefs.GetFloat(KEY_MUSIC_VOLUME, 1f);
            music.volume = musicVolume;
        }

        public void ChangeMusicVolume(float value)
        {
            musicVolume = value;
            music.volume = value;
            PlayerPrefs.SetFloat(KEY_MUSIC_VOLUME, value);
        }

        public void ChangeSFXVolume(float value)
        {
            sfxVolume = value;
            PlayerPrefs.SetFloat(KEY_SFX_VOLUME, value);
        }

        /// <summary>
        /// Plays the clip of that name once at the SFX volume; an unknown name plays nothing.
        /// </summary>
        public static void Shot(string name)
        {
            if (instance == null) return;
            AudioClip clip = instance.listClips.Find(c => c.name == name);
            if (clip == null) return;
            instance.sfx.PlayOneShot(clip, instance.sfxVolume);
        }
    }
}
