/*
 * On Start, registers the listed test device ids with the interstitial manager, then prepares an
 * interstitial for the AdUnitsID ad unit.
 */
using UnityEngine;

public class GetIntersticial : MonoBehaviour {
    
    [Header("Ads ")]
    public string[] Ids = new string[] { };

    [Header("Bloques de anuncios")]
    public string AdUnitsID;

    void Start() {

        EasyGoogleMobileAds.GetInterstitialManager().SetTestDevices(true, Ids); //id's de dispositivos de prueba.

        EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial(AdUnitsID);

    }
}
