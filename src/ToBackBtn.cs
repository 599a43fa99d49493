/*
 * Loads BackScene with the button sound when Escape, which is the Android back key, is pressed.
 */
using UnityEngine;

public class ToBackBtn : MonoBehaviour
{
	public string BackScene;
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
			Application.LoadLevel(BackScene);
		}
	}
}
