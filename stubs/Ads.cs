// Stand-ins for the ad SDKs (Heyzap, Unity Ads, AppLovin). No ad network is here: nothing is
// available or ready until its static flag is set; each Show or Fetch logs one line and counts.
using UnityEngine;

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool available;
        public static int shown, fetched;
        public static bool IsAvailable() => available;
        public static void Show() { shown++; Debug.Log("Heyzap interstitial shown"); }
        public static void Fetch() { fetched++; Debug.Log("Heyzap interstitial fetched"); }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;
        public static int shown;
        public static bool IsReady() => ready;
        public static void Show() { shown++; Debug.Log("Unity Ads advert shown"); }
    }
}

public static class AppLovin
{
    public static int shown;
    public static void ShowInterstitial() { shown++; Debug.Log("AppLovin interstitial shown"); }
}
