// Stand-in for the DorbeVan ad service: it prints what the service would show and calls no ad network.
using System;

public static class DorbeVan {
	public enum TeldetixAdPostion { BottomCenter }

	public static void ShowAddBanner (TeldetixAdPostion position) {
		Console.WriteLine ("ad: banner " + position);
	}

	public static void HideAddBanner () {
		Console.WriteLine ("ad: banner hidden");
	}

	public static void ShowInterstitial () {
		Console.WriteLine ("ad: interstitial");
	}

	public static void ShowUnityAd () {
		Console.WriteLine ("ad: video");
	}
}
