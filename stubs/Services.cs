// Stand-ins for the services and the device that the game calls: Chartboost's More Apps,
// Google Analytics, the native share sheet and the ad manager. Each prints what it was asked to do.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static bool hasMoreApps(CBLocation location) { return true; }
		public static void showMoreApps(CBLocation location) { Engine.Print("ad: more apps at " + location); }
	}
}

public static class GoogleAnalytics
{
	public static void LogScreenView(string screen) { Engine.Print("analytics: screen " + screen); }

	public static void LogEvent(string category, string action, string label, long value)
	{
		Engine.Print("analytics: event " + category + "/" + action + "/" + label + "/" + value);
	}
}

public class NativeShare
{
	public static readonly NativeShare Instance = new NativeShare();
	public void ShareScreenshotWithText(string text) { Engine.Print("share: screenshot with \"" + text + "\""); }
}

public enum eAdsLoop { GAMEOVER }

public class AdvertisementManager : MonoBehaviour
{
	public void ShowAd(eAdsLoop loop) { Engine.Print("ad: " + loop); }

	// The video plays to its end and is reported watched.
	public void ShowRewardedVideo(Action onWatched)
	{
		Engine.Print("ad: rewarded video watched");
		onWatched();
	}
}
