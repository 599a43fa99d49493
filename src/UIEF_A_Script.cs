using UnityEngine;

/// <summary>
/// Button effects of the equipment screen (and, as UIEF_W_Script, of the weapon screen).
/// </summary>
public class UIEF_A_Script : MonoBehaviour
{
	public static UIEF_A_Script instance;

	public GameObject[] EF_BOX;

	void Awake()
	{
		instance = this;
	}

	public void Make_EF_Box(int num)
	{
		Instantiate(EF_BOX[num]);
	}
}
