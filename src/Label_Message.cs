/*
 * Puts the given text, turned into a string, on the assigned UILabel.
 */
using UnityEngine;

public class Label_Message : MonoBehaviour
{
    public UILabel Label_This;

	public void SetLabelMessage(string GetStringData)
    {
        Label_This.text = string.Empty + GetStringData;
    }
}
