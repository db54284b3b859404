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

        string[] Id = Ids; //id's de dispositivos de prueba.
        EasyGoogleMobileAds.GetInterstitialManager().SetTestDevices(true, Id);

        EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial(AdUnitsID);

    }
}
