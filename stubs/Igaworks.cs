// Stand-in for the IGAWorks Android plug-in (IgaworksUnityPluginAOS: Common, Adpopcorn offerwall, LiveOps, Adbrix) and its LiveOps popup listener types.
using System.Collections.Generic;
using UnityEngine;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		public delegate void callbackClosedOfferwallPage();
		public delegate void callbackGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey);
		public delegate void callbackDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey);

		// Set by the game's listener; the host/tests invoke them as the ad network would.
		public static callbackClosedOfferwallPage OnClosedOfferwallPage;
		public static callbackGetRewardInfo OnGetRewardInfo;
		public static callbackDidGiveRewardItemRequestResult OnDidGiveRewardItemRequestResult;

		public static bool initialized, sessionStarted, liveOpsInitialized;
		public static string userId;
		public static int offerwallOpens;
		public static List<string> givenRewardKeys = new List<string>();
		/// <summary>Rewards the ad network holds (campaign key, name, quantity, cv, reward key) until the game reports one given.</summary>
		public static List<string[]> pendingRewards = new List<string[]>();
		public static List<string> firstTimeExperiences = new List<string>();

		public static void InitPlugin() { initialized = true; Debug.Log("IGAW InitPlugin"); }

		public static void Reset()
		{
			OnClosedOfferwallPage = null; OnGetRewardInfo = null; OnDidGiveRewardItemRequestResult = null;
			initialized = sessionStarted = liveOpsInitialized = false; userId = null; offerwallOpens = 0;
			givenRewardKeys.Clear(); firstTimeExperiences.Clear(); pendingRewards.Clear();
		}

		public static class Common
		{
			public static void startApplication() { Debug.Log("IGAW startApplication"); }
			public static void startSession() { sessionStarted = true; Debug.Log("IGAW startSession"); }
			public static void setUserId(string id) { userId = id; Debug.Log("IGAW setUserId " + id); }
			public static void setClientRewardEventListener() { Debug.Log("IGAW setClientRewardEventListener"); }
			public static void getClientPendingRewardItems()
			{
				Debug.Log("IGAW getClientPendingRewardItems");
				// Each reward comes as a call of its own: an exception in one is logged and the others still come.
				foreach (var r in pendingRewards.ToArray())
					try { OnGetRewardInfo?.Invoke(r[0], r[1], r[2], r[3], r[4]); }
					catch (System.Exception e) { Debug.LogError(e); }
			}
			public static void didGiveRewardItem(string cv, string rewardkey)
			{
				givenRewardKeys.Add(rewardkey);
				pendingRewards.RemoveAll(r => r[4] == rewardkey);
				if (OnDidGiveRewardItemRequestResult != null) OnDidGiveRewardItemRequestResult(true, rewardkey);
			}
		}

		public static class Adpopcorn
		{
			public static void setAdpopcornOfferwallEventListener() { Debug.Log("IGAW setAdpopcornOfferwallEventListener"); }
			public static void openOfferwall() { offerwallOpens++; Debug.Log("IGAW openOfferwall"); }
		}

		public static class LiveOps
		{
			public static void initialize() { liveOpsInitialized = true; Debug.Log("IGAW LiveOps.initialize"); }
		}

		public static class Adbrix
		{
			public static void firstTimeExperience(string name) { firstTimeExperiences.Add(name); Debug.Log("IGAW Adbrix.firstTimeExperience " + name); }
		}
	}

	// The game's LiveOps popup listener; the game only passes it on.
	public interface IgawLiveOpsPopupUnityEventListener { }

	public class AJPLiveOpsPopupUnityEventListener : AndroidJavaProxy
	{
		public readonly IgawLiveOpsPopupUnityEventListener listener;
		public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener) : base("com.igaworks.unity.plugin.IgawLiveOpsPopupUnityEventListener") { this.listener = listener; }
	}
}
