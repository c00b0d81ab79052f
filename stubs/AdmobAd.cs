// Stand-in for the ad SDK: shows no ad, and keeps what was asked so that a run can see it.
using System.Collections.Generic;

public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd ();
	public List<string> asked = new List<string> ();

	public static AdmobAd Instance () { return instance; }
	public void LoadInterstitialAd (bool flag) { asked.Add ("LoadInterstitialAd(" + flag + ")"); }
	public void ShowInterstitialAd () { asked.Add ("ShowInterstitialAd"); }
}
