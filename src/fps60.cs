/*
 * Asks Unity to aim for 60 frames per second when the scene starts.
 */
using UnityEngine;

public class fps60 : MonoBehaviour
{
	void Start()
	{
		Application.targetFrameRate = 60;
	}
	
	void Update()
	{
	}
}
