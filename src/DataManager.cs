using UnityEngine;
using JsonFx.Json;
using Prime31;

/// <summary>
/// Holds the save and keeps it as JSON text in PlayerPrefs; reached through
/// Singleton&lt;DataManager&gt;.Instance.
/// </summary>
public class DataManager
{
	public GameData gameData;

	public DataManager()
	{
		LoadData();
	}

	public void SaveData()
	{
		PlayerPrefs.SetString("GAMEDATA", JsonWriter.Serialize(gameData));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Drops what is in memory for what was saved last; no save yet starts a new game.
	/// </summary>
	public void LoadData()
	{
		if (PlayerPrefs.HasKey("GAMEDATA"))
		{
			gameData = JsonReader.Deserialize<GameData>(PlayerPrefs.GetString("GAMEDATA"));
		}
		else
		{
			gameData = new GameData();
		}
	}

	public void SaveData_Cloud()
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.setStateData(PlayerPrefs.GetString("GAMEDATA"), 0);
		}
	}
}
