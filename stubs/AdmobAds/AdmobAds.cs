// Stand-in for the game's AdMob ad service (global AdmobAds): no ad is shown; ShowInterstitial writes
// "[AdmobAds] ShowInterstitial" through Debug.Log and reports the ad as closed.
using UnityEngine;

public class AdmobAds : MonoBehaviour
{
    public void ShowInterstitial(System.Action onClosed, System.Action onFailed)
    {
        Debug.Log("[AdmobAds] ShowInterstitial");
        if (onClosed != null)
        {
            onClosed();
        }
    }
}
