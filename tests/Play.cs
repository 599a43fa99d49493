using System;
using System.IO;
using System.Linq;
using IgaworksUnityAOS;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new game: empty prefs, fresh services, a seeded roll, the host booted to the lobby.</summary>
public abstract class Play
{
	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".json"));
		Engine.Echo = false;
		PlayerPrefs.DeleteAll();
		Singleton<DataManager>.Instance.LoadData();
		AdMobAndroid.Reset();
		PlayGameServices.Reset();
		Tapjoy.Reset();
		IgaworksUnityPluginAOS.Reset();
		Advertisement.Reset();
		UnityEngine.Random.InitState(7);
		Host.Boot();
	}

	protected static GameData Save => Singleton<DataManager>.Instance.gameData;
	protected static DataTableManager Table => DataTableManager.Instance;
	protected static T Get<T>() where T : Component => Object.FindObjectOfType<T>();
	protected static void Do(params string[] commands) { foreach (var c in commands) Host.Do(c); }
	protected static bool Errors => Engine.Log.Any(l => l.StartsWith("ERROR"));
	/// <summary>The texts of the system messages that `show` prints, each on its own message copy's label.</summary>
	protected static string[] Messages => Host.Show().Split('\n').Where(l => l.Contains("(Clone)/Label_This: "))
		.Select(l => l.Substring(l.IndexOf(": ") + 2)).ToArray();
}
