using UnityEngine;

/// <summary>
/// Keeps the ten newest debug lines in memory, newest in slot 0, and logs each.
/// </summary>
public class DebugManager : MonoBehaviour
{
	public static DebugManager instance;

	public string[] DebugText = new string[10];

	void Awake()
	{
		instance = this;
	}

	public void GetData(string Datastring)
	{
		for (int i = 9; i > 0; i--)
		{
			DebugText[i] = DebugText[i - 1];
		}
		DebugText[0] = "(" + System.DateTime.Now + ") " + Datastring;
		Debug.Log(DebugText[0]);
	}
}
