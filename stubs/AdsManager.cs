// Stand-in for the ad services' manager (an outside plug-in): no ad network here. Each call is
// logged and shows no ad; nothing is ever loaded.
using UnityEngine;

public static class AdsManager
{
	public static void loadChartboostIntrestitial () { Debug.Log ("AdsManager.loadChartboostIntrestitial: no ad service"); }
	public static void showChartboostIntrestitial () { Debug.Log ("AdsManager.showChartboostIntrestitial: no ad service"); }
	public static void loadAdmobIntrestitial () { Debug.Log ("AdsManager.loadAdmobIntrestitial: no ad service"); }
	public static void showAdmobIntrestitial () { Debug.Log ("AdsManager.showAdmobIntrestitial: no ad service"); }
	public static void loadHeyzapIntrestitial () { Debug.Log ("AdsManager.loadHeyzapIntrestitial: no ad service"); }
	public static bool isAdmobInterstitialLoaded () { return false; }
}
