/*
 * Every 2 seconds, shows a random example that pairs a function name with a key name. It also
 * draws two buttons that load the example scenes.
 */
using UnityEngine;

public class bMenuScript : MonoBehaviour 
{
	public string[] Keys;
	public string[] Functions;
	
	public GUIText Text;
	
	private float savetime;
	private float random;
	
	void Update () 
	{
		// Both values start at zero, so the first example appears as soon as Time.time passes
		// zero.
		if(savetime+random<Time.time)
		{
			Text.text="Example: \n"+Functions[Random.Range(0,Functions.Length)]+"("+Keys[Random.Range(0,Keys.Length)]+")";
			
			savetime=Time.time;
			// The integer overload excludes the maximum, so this is always 2.
			random=Random.Range(2,3);
		}
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width/1.5f,Screen.height/2.5f,120,40),"Example Buttons"))
		{
			Application.LoadLevel("ExampleGUITexture"); 
		}
		
		if(GUI.Button(new Rect(Screen.width/1.5f,Screen.height/1.5f,120,40),"Example Axes"))
		{
			Application.LoadLevel("Example2"); 
		}
	}
}
