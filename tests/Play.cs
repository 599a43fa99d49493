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
	/// <summary>What the last log line of a message gives ("Player GETSPEED" finds "Player GETSPEED 6.06"
	/// and gives "6.06", "" for a message without a value), or null when none was logged.</summary>
	protected static string Logged(string message)
	{
		var line = Engine.Log.LastOrDefault(l => (l + " ").StartsWith(message + " "));
		return line?.Substring(Math.Min(line.Length, message.Length + 1));
	}
	/// <summary>The lines that `show` prints.</summary>
	protected static string[] Shown => Host.Show().Split('\n');
	/// <summary>The texts of the system messages that `show` prints, each on its own message copy's label.</summary>
	protected static string[] Messages => Shown.Where(l => l.Contains("(Clone)/Label_This: "))
		.Select(l => l.Substring(l.IndexOf(": ") + 2)).ToArray();
}
