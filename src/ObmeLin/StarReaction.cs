/*
 * One star's effect and sound; the sound name is built from the 1-based sibling index, so the
 * third child formats StringHelper.SOUND_STAR_PING with 3.
 */
using UnityEngine;


namespace ObmeLin
{
    public class StarReaction : MonoBehaviour
    {
        #region fields
        [SerializeField]
        GameObject effectObject;
        int index { get { return transform.GetSiblingIndex(); } }
        string stringStarFinal { get { return string.Format(StringHelper.SOUND_STAR_PING, index + 1); } }
        #endregion



        public void DoStar()
        {
            effectObject.SetActive(true);
        }
        public void DoSoundStar()
        {
            AudioAssistant.Shot(stringStarFinal);
        }
    }
}
