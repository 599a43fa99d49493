// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): ready once initialized, a shown ad finishes.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool initialized;
		public static int Shows;
		public static void Initialize(string appId, bool testMode) { initialized = true; Debug.Log("Advertisement.Initialize " + appId); }
		public static bool isReady() { return initialized; }
		public static void Show(string zoneId, ShowOptions options)
		{
			// Shown ads always finish here; real Unity Ads can also report Skipped.
			ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
			if (initialized) Shows++;
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
		public static void Reset() { initialized = false; Shows = 0; }
	}
}
