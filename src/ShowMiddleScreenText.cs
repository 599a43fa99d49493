/*
 * Shows a centered label after a delay and hides it after a set duration; the Start coroutine
 * flips a flag that OnGUI checks every GUI pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ShowMiddleScreenText : MonoBehaviour {

	public ShowMiddleScreenText(){
		delay = 2.0f;
		duration = 8.0f;
		text = "Text Here";
	}

	public float delay;
	public float duration;
	
	bool show;
	public string text;
	public GUIStyle textStyle;

	public IEnumerator Start () {
		yield return new WaitForSeconds (delay);
		show = true;
		yield return new WaitForSeconds(duration);
		show = false;
	}
	
	public void OnGUI(){
		// Subtracting half the 500 by 200 rect from the screen center centers the label.
		if(show)
		GUI.Label (new Rect(Screen.width/2-250, Screen.height/2-100, 500, 200), text, textStyle);
	}
	
	public void Main(){
	}
}
