/*
 * Stores the most recently awakened instance in a static and forwards interstitial requests to
 * AppLovin.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
    public static AdsManager Instance;
	void Awake () {
        Instance = this;
	}
    public void ShowAppLovin () {
        AppLovin.ShowInterstitial();
    }
}
