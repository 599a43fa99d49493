/*
 * Shows the AdMob banner on scene start, but only while the ad pref is 0.
 */
using UnityEngine;
using Prime31;

public class Out_Banner : MonoBehaviour {
	
	void Start ()
	{
		if(PlayerPrefs.GetInt("ad") == 0)
		{
			AdMobAndroid.hideBanner (false);
		}
	}
}
