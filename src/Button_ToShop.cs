/*
 * On click, stores the chosen shop tab as 0 to 3 under PlayerPrefs key SHOP, so the value persists
 * across the load. It then plays the button sound and loads the 4_Shop scene.
 */
using UnityEngine;

public class Button_ToShop : MonoBehaviour
{
	public enum State_Toshop
	{
		GOLD,
		GEM,
		FREE,
		SPEACIAL
	}
	
	public State_Toshop STATE_IGAWDA;
	
	void OnClick()
	{
		switch(STATE_IGAWDA)
		{
		case State_Toshop.GOLD:
			PlayerPrefs.SetInt("SHOP",0);
			break;
		case State_Toshop.GEM:
			PlayerPrefs.SetInt("SHOP",1);
			break;
		case State_Toshop.FREE:
			PlayerPrefs.SetInt("SHOP",2);
			break;
		case State_Toshop.SPEACIAL:
			PlayerPrefs.SetInt("SHOP",3);
			break;
		}
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
		Application.LoadLevel("4_Shop");
	}
}
