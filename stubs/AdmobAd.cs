// Stand-in for the AdMob ad plugin: there is no ad network here. An ad that is loaded can be
// shown once; showing prints a line, and the next one must be loaded again.
using System;

public class AdmobAd {
	static AdmobAd instance;
	bool interstitialLoaded;

	public static AdmobAd Instance() {
		if (instance == null) instance = new AdmobAd();
		return instance;
	}

	public void LoadInterstitialAd(bool value) { interstitialLoaded = true; }

	public void ShowInterstitialAd() {
		if (!interstitialLoaded) return;
		Console.WriteLine("ad: interstitial shown");
		interstitialLoaded = false;
	}
}
