/*
 * Shows Tapjoy placement content when it is available. Otherwise it initializes the SDK and
 * requests the placement after a 0.2 second delay, so a later ShowTapjoy can display it. GetGold
 * moves a reported currency amount into the player's saved gems.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class Tapjoy_Script : MonoBehaviour
{
	public string SdkName;
	public string PlacementName;
	
	void Start()
	{
		
	}
	
	IEnumerator InitTapjoyADS()
	{
		yield return new WaitForSeconds(0.2f);
		Tapjoy.requestPlacement(PlacementName);
	}
	
	private void GetGold(int getpoint)
	{
		// A zero amount is ignored, so nothing is saved, spent or announced.
		if(getpoint != 0)
		{
			Singleton<DataManager>.Instance.gameData.gem += getpoint;
			Singleton<DataManager>.Instance.SaveData();
			// The same amount is spent on the Tapjoy side after it has been added and saved
			// locally.
			Tapjoy.spendCurrency(getpoint);
			RewardManager.instance.GetData("FREE GEM : +"+getpoint);
			DebugManager.instance.GetData("FREE GEM : +"+getpoint);
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_SYSTEM);
			string m = "GET "+getpoint+" GEM";
			EffectManager.instance.SystemMessage(m,1);
		}
		
	}
	
	void ShowTapjoy()
	{
		if(Tapjoy.isPlacementContentAvailable(PlacementName))
		{
			Tapjoy.showPlacementContent(PlacementName);
		}else{
			Tapjoy.init(SdkName, true,null);
			StartCoroutine("InitTapjoyADS");
		}
	}
	
	void GetAvailGem()
	{
		Tapjoy.getCurrencyBalance();
	}
}
