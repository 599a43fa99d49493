/*
 * On click, stores the chosen upgrade tab as 0 to 3 under PlayerPrefs key UPGRADE, plays the
 * button sound and loads 11_Upgrade. The nested enum shares its name with the one in
 * Button_ToShop, but they are separate types.
 */
using UnityEngine;

public class Button_ToUpgrade : MonoBehaviour
{
	public enum State_Toshop
	{
		MINE,
		UP2,
		UP3,
		UP4
	}
	
	public State_Toshop STATE_IGAWDA;
	
	void OnClick()
	{
		switch(STATE_IGAWDA)
		{
		case State_Toshop.MINE:
			PlayerPrefs.SetInt("UPGRADE",0);
			break;
		case State_Toshop.UP2:
			PlayerPrefs.SetInt("UPGRADE",1);
			break;
		case State_Toshop.UP3:
			PlayerPrefs.SetInt("UPGRADE",2);
			break;
		case State_Toshop.UP4:
			PlayerPrefs.SetInt("UPGRADE",3);
			break;
		}
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
		Application.LoadLevel("11_Upgrade");
	}
}
