/*
 * Starts Google Play Games sign-in on scene start unless already signed in.
 */
using UnityEngine;
using Prime31;

public class Google_Login : MonoBehaviour 
{
	void Start() 
	{
		if(!PlayGameServices.isSignedIn())
		{
			PlayGameServices.authenticate();
		}
	}
}
