/*
 * Draws a Menu button that loads the Menu scene, plus a toggle that sets state mode on every
 * example button and pressed-colour-only-in-state on every texture button.
 */
using UnityEngine;

public class bGUITextureExample : MonoBehaviour  
{
   
	public bTouchButtonGUITexture[] Scripts;
	public bTouchButtonGUITextureExample[] ExampleScripts;
	
	private bool p;
	private string text="State Mode: Off";
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(10,10,70,30),"Menu"))
		{
			Application.LoadLevel("Menu");	  
		}
		
		if(GUI.Button(new Rect(10,50,150,30),text))
		{
			p=!p;
			UpdateScripts(p);
			
			if(p)
				text="State Mode: On";
			else
				text="State Mode: Off";
		}
	}
	
	private void UpdateScripts(bool q)
	{
		// Indexes Scripts by the length of ExampleScripts, so Scripts must hold at least as many
		// entries.
		for(int i=0;i<ExampleScripts.Length;i++)
		{
			ExampleScripts[i].StateMode=q;
			Scripts[i].PressedColorOnlyInState=q;
		}
	}
}
