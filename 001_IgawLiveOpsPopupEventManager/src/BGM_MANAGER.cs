using UnityEngine;

/// <summary>
/// Lobby music while pref "bgm" is 0, game music while it is 1; muted while "bgmoff" is set.
/// </summary>
public class BGM_MANAGER : MonoBehaviour
{
	public static BGM_MANAGER instance;

	public AudioSource BGM_LOBBY;
	public AudioSource BGM_GAME;

	void Awake()
	{
		instance = this;
	}

	public void SetBgm()
	{
		AudioSource thisaudio;
		if (PlayerPrefs.GetInt("bgm") == 0)
		{
			BGM_GAME.mute = true;
			thisaudio = BGM_LOBBY;
		}
		else
		{
			BGM_LOBBY.mute = true;
			thisaudio = BGM_GAME;
		}

		thisaudio.Play();
		thisaudio.mute = PlayerPrefs.GetInt("bgmoff") != 0;
	}
}
