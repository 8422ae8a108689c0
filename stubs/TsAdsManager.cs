// Stand-in for the ad services: each call prints "ad NAME" and does nothing else.
using System;

public static class TsAdsManager {
	public static void ShowUnityAd () { Console.WriteLine ("ad ShowUnityAd"); }
	public static void InitializeAdmobInterstitial () { Console.WriteLine ("ad InitializeAdmobInterstitial"); }
	public static void ShowChartboost () { Console.WriteLine ("ad ShowChartboost"); }
	public static void RateUs () { Console.WriteLine ("ad RateUs"); }
}
