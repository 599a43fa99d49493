// Stand-in for the NGUI interface kit: the widgets' shown values and UICamera's hover/scheme queries.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
	public float fillAmount = 1f;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }
	public static ControlScheme currentScheme = ControlScheme.Touch;
	// No pointer hovers over anything in a console run.
	public static bool IsHighlighted(GameObject go) { return false; }
}
