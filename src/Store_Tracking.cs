/*
 * On start, sends the selected store to Adbrix as a first-time-experience event, using the enum
 * name as text, e.g. "GOOGLE_APPSTORE".
 */
using UnityEngine;
using IgaworksUnityAOS;

public class Store_Tracking : MonoBehaviour 
{
	public enum STORE_
	{
		GOOGLE_APPSTORE,
		NAVER_APPSTORE,
		AMAZON_APPSTORE,
		ONE_STROE,
		CHINA_STORE,
		MOOBANGO_STORE,
		
	}
	
	public STORE_ Store_Infor;
	
	void Start () 
	{
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(""+Store_Infor);
	}
}
