/*
 * On scene start, stores the music mode in PlayerPrefs key bgm (1 for game, 0 for lobby) and then
 * asks BGM_MANAGER to apply it.
 */
using UnityEngine;

public class BGM_SET : MonoBehaviour
{
	public enum State_BGM
	{
		TOGAME,
		TOLOBBY
	}

	public State_BGM STATE_BGM_;
	
	void Start ()
	{
		switch(STATE_BGM_)
		{
		case State_BGM.TOGAME:
			PlayerPrefs.SetInt("bgm",1);
			BGM_MANAGER.instance.SetBgm();
			break;
		case State_BGM.TOLOBBY:
			PlayerPrefs.SetInt("bgm",0);
			BGM_MANAGER.instance.SetBgm();
			break;
		}
	}
}
