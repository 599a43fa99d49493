// Stand-in for the Prime31 Android plug-ins: AdMob (banner, interstitial), Play Game Services (sign-in, scores, achievements, cloud data) and Tapjoy (placements, currency).
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class AdMobAndroid
	{
		public static bool bannerShown;
		public static bool interstitialReady;
		public static int interstitialsShown;
		public static void hideBanner(bool shouldHide) { bannerShown = !shouldHide; Debug.Log("AdMob banner " + (bannerShown ? "shown" : "hidden")); }
		/// <summary>
		/// The interstitial is ready at once in this stub; the real AdMob plug-in loads it over the
		/// network, so isInterstitialReady stays false until loading finishes.
		/// </summary>
		public static void requestInterstitial(string adUnitId) { interstitialReady = true; Debug.Log("AdMob interstitial requested " + adUnitId); }
		public static bool isInterstitialReady() { return interstitialReady; }
		public static void displayInterstitial()
		{
			if (!interstitialReady) return;
			interstitialReady = false;
			interstitialsShown++;
			Debug.Log("AdMob interstitial shown");
		}
		public static void Reset() { bannerShown = interstitialReady = false; interstitialsShown = 0; }
	}

	public static class PlayGameServices
	{
		public static bool signedIn;
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static HashSet<string> achievements = new HashSet<string>();
		public static Dictionary<int, string> stateData = new Dictionary<int, string>();
		public static List<string> shown = new List<string>();

		public static bool isSignedIn() { return signedIn; }
		/// <summary>
		/// Sign-in succeeds at once here; the real call opens the Google sign-in flow, which can
		/// fail or be cancelled.
		/// </summary>
		public static void authenticate() { signedIn = true; Debug.Log("PlayGameServices signed in"); }

		static bool Allowed(string call)
		{
			Debug.Log("PlayGameServices " + call + (signedIn ? "" : " (signed out: dropped)"));
			return signedIn;
		}

		public static void submitScore(string leaderboardId, long score)
		{
			long best;
			if (Allowed("submitScore " + leaderboardId + " " + score) && (!scores.TryGetValue(leaderboardId, out best) || score > best))
				scores[leaderboardId] = score;
		}
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			if (Allowed("unlockAchievement " + achievementId)) achievements.Add(achievementId);
		}
		public static void setStateData(string data, int key)
		{
			if (Allowed("setStateData " + key)) stateData[key] = data;
		}
		public static void showLeaderboard(string leaderboardId) { if (Allowed("showLeaderboard " + leaderboardId)) shown.Add(leaderboardId); }
		public static void showLeaderboards() { if (Allowed("showLeaderboards")) shown.Add("leaderboards"); }
		public static void showAchievements() { if (Allowed("showAchievements")) shown.Add("achievements"); }
		public static void Reset() { signedIn = false; scores.Clear(); achievements.Clear(); stateData.Clear(); shown.Clear(); }
	}

	public static class Tapjoy
	{
		public static bool initialized;
		public static int balance;
		public static HashSet<string> placements = new HashSet<string>();
		public static List<string> shown = new List<string>();

		public static void init(string sdkKey, bool debug, Dictionary<string, object> flags = null) { initialized = true; Debug.Log("Tapjoy init " + sdkKey); }
		public static void requestPlacement(string placementName)
		{
			if (initialized) placements.Add(placementName);
			Debug.Log("Tapjoy requestPlacement " + placementName + (initialized ? "" : " (not initialized)"));
		}
		public static bool isPlacementContentAvailable(string placementName) { return placements.Contains(placementName); }
		public static void showPlacementContent(string placementName)
		{
			if (!placements.Remove(placementName)) return;
			shown.Add(placementName);
			Debug.Log("Tapjoy showPlacementContent " + placementName);
		}
		public static void getCurrencyBalance() { Debug.Log("Tapjoy currency balance: " + balance); }
		public static void spendCurrency(int amount)
		{
			bool ok = amount <= balance;
			if (ok) balance -= amount;
			Debug.Log("Tapjoy spendCurrency " + amount + (ok ? "" : " failed") + ", balance " + balance);
		}
		public static void Reset() { initialized = false; balance = 0; placements.Clear(); shown.Clear(); }
	}
}
