using UnityEngine;

/// <summary>
/// Lobby music while pref "bgm" is 0, muted while "bgmoff" is set. In game ("bgm" 1) the lobby
/// music is silenced and the stage's InGameBgm plays.
/// </summary>
public class BGM_MANAGER : MonoBehaviour
{
	public static BGM_MANAGER instance;

	public AudioSource BGM_LOBBY;

	void Awake()
	{
		instance = this;
	}

	public void SetBgm()
	{
		if (PlayerPrefs.GetInt("bgm") != 0)
		{
			BGM_LOBBY.mute = true;
			return;
		}

		BGM_LOBBY.Play();
		BGM_LOBBY.mute = PlayerPrefs.GetInt("bgmoff") != 0;
	}
}
