using UnityEngine;
using Prime31;

/// <summary>
/// The in-game interstitial: one is requested ahead, shown by ShowAds, then the next requested.
/// </summary>
public class FullAD_InGame_LORVOMEX : MonoBehaviour
{
	public static FullAD_InGame_LORVOMEX instance;

	public string InterstitalADMOB;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		AdMobAndroid.requestInterstitial(InterstitalADMOB);
	}

	/// <summary>
	/// Nothing is shown while the "ad" pref is set (ads removed).
	/// </summary>
	public void ShowAds()
	{
		if (PlayerPrefs.GetInt("ad") == 0)
		{
			if (AdMobAndroid.isInterstitialReady())
			{
				AdMobAndroid.displayInterstitial();
			}
			AdMobAndroid.requestInterstitial(InterstitalADMOB);
		}
	}
}
