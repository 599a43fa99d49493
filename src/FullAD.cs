/*
 * Requests an AdMob interstitial when the scene starts and shows it once it has loaded. It is
 * skipped if the ad pref is nonzero or if CheckFirstAdmob turned ads off.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class FullAD : MonoBehaviour
{
	public int PersentAds;
	public string InterstitalADMOB;
	public string InterstitalADMOB_ios;
	public bool ActiveAds;
	
	void CheckFirstAdmob()
	{
		// The very first run records FIRSTADMOB and skips the ad, and every later run rolls
		// against PersentAds.
		if (PlayerPrefs.GetInt("FIRSTADMOB") == 0)
		{
			ActiveAds = false;
			PlayerPrefs.SetInt("FIRSTADMOB",1);
		}else{
			// Range(0,100) yields 0..99, so a PersentAds of 30 passes on 30 of 100 rolls.
			int _RandomNum = Random.Range(0,100);
			if(_RandomNum < PersentAds)
			{
				ActiveAds = true;
			}else{
				ActiveAds = false;
			}
		}
	}
	
	void Start ()
	{
		ActiveAds = true;
		CheckFirstAdmob();
		AdMobAndroid.requestInterstitial(InterstitalADMOB);
		StartCoroutine("ReceiveAD");
	}
	
	IEnumerator ReceiveAD()
	{
		// Waits one frame at a time until the interstitial reports ready.
		while (!AdMobAndroid.isInterstitialReady())
			yield return null;
		if(PlayerPrefs.GetInt("ad") == 0 && ActiveAds == true)
		{
			AdMobAndroid.displayInterstitial ();
		}
	}
}
