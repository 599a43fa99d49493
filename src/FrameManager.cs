/*
 * Applies FrameRate as Unity's target frame rate when SetFrame is called.
 */
using UnityEngine;

public class FrameManager : MonoBehaviour
{
	public static FrameManager instance;

	public int FrameRate = 60;

	void Awake()
	{
		instance = this;
	}

	public void SetFrame()
	{
		Application.targetFrameRate = FrameRate;
	}
}
