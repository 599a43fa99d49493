/*
 * Hides the AdMob banner as soon as the scene starts.
 */
using UnityEngine;
using Prime31;

public class Hide_Banner : MonoBehaviour {
	
	void Start ()
	{
		AdMobAndroid.hideBanner (true);
	}
}
