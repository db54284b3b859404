/*
 * Contract for setting up the ads SDK for the whole app: initializing with an app id, app volume
 * and mute, and pausing on iOS in the background.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
        void SetApplicationVolume(float volume);
        void SetApplicationMuted(bool muted);
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
