/*
 * Asks the shared interstitial manager to show its interstitial ad.
 */
using UnityEngine;

public class ShowIntersticial : MonoBehaviour {

	public void ShowInt() {
        EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
    }
}
