/*
 * Opens the Adpopcorn offerwall through the IGAWorks plugin, and GetGold credits gems by adding
 * them to saved game data and saving at once. It then logs the reward and plays a sound with an
 * on-screen message.
 */
using UnityEngine;
using IgaworksUnityAOS;
public class Adpopcon_Script : MonoBehaviour
{
	public bool TestMode;
	
	void Start()
	{
	}
	
	private void GetGold(int getgoldint)
	{
		Singleton<DataManager>.Instance.gameData.gem += getgoldint;
		Singleton<DataManager>.Instance.SaveData();
		RewardManager.instance.GetData("FREE GEM : +"+getgoldint);
		DebugManager.instance.GetData("FREE GEM : +"+getgoldint);
		EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_SYSTEM);
		string m = "GET "+getgoldint+" GEM";
		EffectManager.instance.SystemMessage(m,1);
	}
	
	
	void OnGUI() // 테스트 전용
	{
		// The AD button is drawn only while TestMode is ticked in the Inspector.
		if(TestMode == true)
		{
			if(GUI.Button(new Rect(0,0,100,100),"AD"))
			{
				ViewFreeShop();
			}
		}
	}
	
	void ViewFreeShop() // 무료 상점 버튼 누르면?
	{
		IgaworksUnityPluginAOS.Adpopcorn.openOfferwall ();
	}
}
