/*
 * On click, plays the button sound and loads the NEXTSCENE scene.
 */
using UnityEngine;

public class Button_ToScene : MonoBehaviour
{
	public string NEXTSCENE;

	void OnClick()
	{
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
		Application.LoadLevel(NEXTSCENE);
	}
}
