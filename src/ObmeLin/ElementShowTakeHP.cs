/*
 * A pooled floating damage label: the pool controller calls Init once after creating it, then
 * SetTxtHp on each reuse, and the label hides itself one second later so the pool can hand it out
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace ObmeLin
{
    public class ElementShowTakeHP : MonoBehaviour
    {
        #region fields
        public Text txtHp;
        public GameObject mObj;
        RectTransform mRectTrans;
        UIShowTakeHpController showTakeHpController;
        #endregion


        public void Init(UIShowTakeHpController showTakeHpController)
        {
            this.showTakeHpController = showTakeHpController;
            mObj = gameObject;
            mRectTrans = mObj.GetComponent<RectTransform>();
        }
        //Tạo một số lương đẹp ở ngoài
        public void SetTxtHp(string strTakeDamage,Color color, Vector3 pos)
        {
            txtHp.text = strTakeDamage;
            txtHp.color = color;
            mRectTrans.position = pos;
            // Stopping the earlier hide timer first means a reused label stays up a full second
            // for its newest text.
            StopAllCoroutines();
            StartCoroutine(HideTxtTakeDamage());
        }


        IEnumerator HideTxtTakeDamage()
        {
            yield return Yielders.Get(1f);
            mObj.SetActive(false);
        }
    }
}
