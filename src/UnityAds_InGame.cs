/*
 * Offers a rewarded video: on start it hides the free-reward object and rolls a chance. If the
 * roll passes, it initializes Unity Ads and shows the object once an ad is ready. ViewViedeo plays
 * the ad and grants GameScript's double reward only when the result is Finished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAds_InGame : MonoBehaviour
{
	public string AD_ID;
	public string AD_ID_IOS;

	public GameObject FREEGOLDOB;
	private int RandomNumber;
	public int PersentAD;
	
	private bool thisactive;

	void Start()
	{
		thisactive = false;
		FREEGOLDOB.SetActive(false);
		
		RandomNumber = Random.Range(0,100);
		
		// The >= test passes on PersentAD+1 of 100 rolls; for example, a PersentAD of 30 passes
		// for rolls 0 through 30.
		if(PersentAD >= RandomNumber)
		{
			StartCoroutine("LoadADS");
		}else{
			FREEGOLDOB.SetActive(false);
		}
	}

	IEnumerator LoadADS()
	{
		Advertisement.Initialize(AD_ID, false);

		while (!Advertisement.isReady())
			yield return null;
		
		Debug.Log("ADS_IS_READY");
		FREEGOLDOB.SetActive(true);
	}
	
	void ViewViedeo()
	{
		if(Advertisement.isReady())
		{
			var OPTION = new ShowOptions();
			
			OPTION.pause = true;
			OPTION.resultCallback = result => {
				if (result.ToString() == "Finished")
				{
					FREEGOLDOB.SetActive(false);
					GameScript.instance.GET2XREWARD();
				}
			};
			
			Advertisement.Show(null, OPTION);
		}
	}
}
