// Stand-ins for the outside libraries and services the game calls: the showroom's swipe view
// (ScrollSnap), the Play Games sign-in, the ad networks (AdsManager, AdManager), local
// notifications and link sharing. Each service prints what it was asked to do.
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
	public class ScrollSnap : MonoBehaviour
	{
		// The page the player swiped to.
		public int page;

		public int CurrentPage()
		{
			return page;
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void Activate() => Engine.Log("PlayGamesPlatform.Activate");
	}
}

public static class AdsManager
{
	public static void ShowBanner() => Engine.Log("AdsManager.ShowBanner");
	public static void HideBanner() => Engine.Log("AdsManager.HideBanner");
	public static void ShowAdmobInterstitial() => Engine.Log("AdsManager.ShowAdmobInterstitial");
	public static void ShowLeadboltInterstial() => Engine.Log("AdsManager.ShowLeadboltInterstial");
	public static void ShowHeyzapInterstitial() => Engine.Log("AdsManager.ShowHeyzapInterstitial");
}

public class AdManager
{
	public void ShowAd(string placement) => Engine.Log("AdManager.ShowAd "+placement);
}

public static class LocalNotification
{
	public enum NotificationExecuteMode { ExactAndAllowWhileIdle }

	public static void SendNotification(int id,long delay,string title,string message,Color32 bgColor,bool sound,bool vibrate,bool lights,string bigIcon,NotificationExecuteMode executeMode)
	{
		Engine.Log(string.Format("LocalNotification.SendNotification {0} in {1} s: {2}: {3} ({4})",id,delay,title,message,executeMode));
	}
}

public static class SocialNetworks
{
	public static void ShareURL(string title,string url) => Engine.Log("SocialNetworks.ShareURL "+title+" "+url);
}
