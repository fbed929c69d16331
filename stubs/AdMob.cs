// Stand-in for the AdMob ads plug-in: a singleton that only records what it was asked to show.
using UnityEngine;

public class AdMob : MonoBehaviour {
	public static AdMob Instance;
	public bool bannerShown, interstitialShown;
	void Awake () { Instance = this; }
	public void BannerShow () { bannerShown = true; }
	public void BannerHide () { bannerShown = false; }
	public void ShowInterstitialBanner () { interstitialShown = true; }
}
