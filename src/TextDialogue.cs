/*
 * Holds four serializable lines of dialogue text, each starting empty rather than null.
 */
using UnityEngine;

[System.Serializable]
public class TextDialogue{

	public string textLine1;
	public string textLine2;
	public string textLine3;
	public string textLine4;


	public TextDialogue(){
		textLine1 = string.Empty;
		textLine2 = string.Empty;
		textLine3 = string.Empty;
		textLine4 = string.Empty;
	}
}
