/*
 * Shows each of two bundle buttons while the player lacks at least one of its four items.
 * Ownership is checked against the owned-item arrays in saved game data, once in Awake and again
 * whenever CheckPack is called.
 */
using UnityEngine;

public class Shop_EvnetChecker : MonoBehaviour 
{
	public static Shop_EvnetChecker instance;
	public GameObject BTN_DEATHKNIGHT;
	public GameObject BTN_SALLY;
	
	void Awake()
	{
		instance = this;
		CheckPack();
	}
	
	/// <summary>
	/// Public through instance, so other code can rerun it. A button hides only when all four of
	/// its items are owned; for example, owning skin 13, wing 13 and helmet 16 but not shield 19
	/// still shows BTN_DEATHKNIGHT.
	/// </summary>
	public void CheckPack()
	{	
		bool PackFirst = false;
		if(!Singleton<DataManager>.Instance.gameData.SkinHave[13]){PackFirst = true;}
		if(!Singleton<DataManager>.Instance.gameData.WingHave[13]){PackFirst = true;}
		if(!Singleton<DataManager>.Instance.gameData.HelmetHave[16]){PackFirst = true;}
		if(!Singleton<DataManager>.Instance.gameData.ShieldHave[19]){PackFirst = true;}
		
		bool PackSecond = false;
		if(!Singleton<DataManager>.Instance.gameData.SkinHave[1]){PackSecond = true;}
		if(!Singleton<DataManager>.Instance.gameData.WingHave[10]){PackSecond = true;}
		if(!Singleton<DataManager>.Instance.gameData.HelmetHave[18]){PackSecond = true;}
		if(!Singleton<DataManager>.Instance.gameData.ShieldHave[13]){PackSecond = true;}
		
		if(PackFirst)
		{
			BTN_DEATHKNIGHT.SetActive(true);
		}else{
			BTN_DEATHKNIGHT.SetActive(false);
		}
		
		if(PackSecond)
		{
			BTN_SALLY.SetActive(true);
		}else{
			BTN_SALLY.SetActive(false);
		}
	}
}
