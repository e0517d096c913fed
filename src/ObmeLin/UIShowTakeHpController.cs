/*
 * Pools the floating damage labels: Init points the damage event at ShowTakeDamage, which takes a
 * free label and shows the rounded damage on it, and labels return to the pool by deactivating
 * themselves.
 */
using System.Collections.Generic;
using UnityEngine;


namespace ObmeLin
{
    public class UIShowTakeHpController : MonoBehaviour
    {
        #region fields
        public GameObject objPrefabText;
        public List<Color> listColorTakeDamage = new List<Color>();

        List<ElementShowTakeHP> listElementShowHP = new List<ElementShowTakeHP>();
        #endregion


        public void Init()
        {
            EventGamePlayManager.instance.sendShowTakeDamage = ShowTakeDamage;
        }

        void ShowTakeDamage(float damage, TypeTakeDamgeColor typeTakeDamage, Vector3 pos)
        {
            ElementShowTakeHP eleShow = GetElementShowHP();
            eleShow.mObj.SetActive(true);
            // Damage of -12.6 shows as 13; the color is listColorTakeDamage at the enum's integer
            // value, so the list needs one color per value.
            eleShow.SetTxtHp(Mathf.Round(Mathf.Abs(damage)).ToString(), listColorTakeDamage[((int)typeTakeDamage)], pos);
        }
        public ElementShowTakeHP GetElementShowHP()
        {
            ElementShowTakeHP eleresult = null;
            for (int i = 0; i < listElementShowHP.Count; i++)
            {
                // The scan keeps the last inactive label found, and a new one is made only when
                // all are active.
                if (listElementShowHP[i].isActiveAndEnabled == false)
                {
                    eleresult = listElementShowHP[i];
                }
            }

            if (eleresult == null)
            {
                eleresult = Instantiate(objPrefabText, transform).GetComponent<ElementShowTakeHP>();
                eleresult.Init(this);
                listElementShowHP.Add(eleresult);
            }

            return eleresult;
        }
    }
}
