// Stand-in for the mobile ads plugin (not its code): no ad network is reached. The types that the
// game's GoogleMobileAds contracts name, and the EasyGoogleMobileAds interstitial manager, which keeps
// what it was asked (test devices, the prepared ad unit, shows) and logs each request; it shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public List<string> TestDevices { get; } = new List<string>();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }
}

public class InterstitialManager
{
    public bool TestMode { get; private set; }
    public readonly List<string> TestDevices = new List<string>();
    public string PreparedAdUnit { get; private set; }
    public int ShowRequests { get; private set; }

    public void SetTestDevices(bool testMode, params string[] deviceIds)
    {
        TestMode = testMode;
        TestDevices.Clear();
        TestDevices.AddRange(deviceIds ?? new string[0]);
        Debug.Log("Ads stand-in: test mode " + testMode + ", " + TestDevices.Count + " test device(s)");
    }

    public void PrepareInterstitial(string adUnitId)
    {
        PreparedAdUnit = adUnitId;
        Debug.Log("Ads stand-in: interstitial prepared for ad unit '" + adUnitId + "'");
    }

    public void ShowInterstitial()
    {
        ShowRequests++;
        Debug.Log(PreparedAdUnit == null ? "Ads stand-in: no interstitial prepared" : "Ads stand-in: interstitial shown for ad unit '" + PreparedAdUnit + "'");
    }
}

public static class EasyGoogleMobileAds
{
    static InterstitialManager interstitials = new InterstitialManager();
    public static InterstitialManager GetInterstitialManager() => interstitials;
    /// <summary>Stand-in only: forget what was asked, for a fresh start.</summary>
    public static void Reset() => interstitials = new InterstitialManager();
}
