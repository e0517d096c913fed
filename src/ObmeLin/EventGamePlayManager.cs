using System;
using UnityEngine;


namespace ObmeLin
{
    /// <summary>
    /// Battle scene hub. The members are plain delegate fields, not events, because other classes
    /// both subscribe to them and raise them.
    /// </summary>
    public class EventGamePlayManager : MonoBehaviour
    {
        #region fields
        public static EventGamePlayManager instance;

        public static Action<float> SendUpdateTxtMana;

        public Action SendNextLevel;
        public Action SendReloadLevel;
        public Action SendGoToMainMenu;
        public Action SendRequestEndGame;
        public Action SendRequestNextStepTut;
        public Action SendRequestUpgradeMaxMana;
        public Action<int, int> SendUpdateCurrentMaxMana;
        public Action<int> SendUpdateStateMana;
        public Action<float, TypeTakeDamgeColor, Vector3> sendShowTakeDamage;
        #endregion

        void Awake()
        {
            instance = this;
        }
    }
}
