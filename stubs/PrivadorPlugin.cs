// Stand-in for the ads / sign-in / analytics plugin, whose services do not run here: only the members
// the menus call. Sign-in goes through the engine stand-in's Social; the rest logs what it would show.
using System.Collections;
using UnityEngine;

namespace PrivadorPlugin
{
	public class PrivadorGPGS
	{
		public enum ActionToPerform { None, ShowAchievements, ShowLeaderBoards }

		static readonly PrivadorGPGS _instance = new PrivadorGPGS();
		public ActionToPerform actionToPerform;

		public static PrivadorGPGS GetInstance()
		{
			return _instance;
		}

		public void Activate()
		{
			Social.Active.localUser.authenticated = true;
		}

		public void SignOut()
		{
			Social.Active.localUser.authenticated = false;
		}

		public string GetUserId()
		{
			return Social.Active.localUser.id;
		}

		public IEnumerator ShowAchievements()
		{
			Activate();
			Social.ShowAchievementsUI();
			yield break;
		}

		public IEnumerator ShowLeaderBoards()
		{
			Activate();
			Social.ShowLeaderboardUI();
			yield break;
		}
	}

	public class PrivadorAnalytics
	{
		static readonly PrivadorAnalytics _instance = new PrivadorAnalytics();

		public static PrivadorAnalytics GetInstance()
		{
			return _instance;
		}

		public void LogEvent(string eventName)
		{
			Debug.Log("Analytics: " + eventName);
		}
	}
}

namespace Privador
{
	public class PrivadorAds : MonoBehaviour
	{
		static PrivadorAds _instance = new GameObject("PrivadorAds").AddComponent<PrivadorAds>();

		public static PrivadorAds GetInstance()
		{
			return _instance;
		}

		public void ShowBanner()
		{
			Debug.Log("Ads: banner");
		}

		public void ShowInterstitial()
		{
			Debug.Log("Ads: interstitial");
		}

		public void ShowInterstitialAtExit()
		{
			Debug.Log("Ads: exit interstitial");
		}
	}
}
