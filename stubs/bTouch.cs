// Stand-in for the bTouch GUITexture touch-button kit: the state flags its example menu sets.
using UnityEngine;

public class bTouchButtonGUITexture : MonoBehaviour
{
	public bool PressedColorOnlyInState;
}

public class bTouchButtonGUITextureExample : MonoBehaviour
{
	public bool StateMode;
}
