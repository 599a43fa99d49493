/*
 * At Start, reads the saved shield, helmet and wing choices from PlayerPrefs keys Skin_1, Skin_2
 * and Skin_3 (0 when unset) and sends each to its object's SetCust. RequireReceiver makes Unity
 * log an error if nothing handles it.
 */
using UnityEngine;
using System.Collections; using System.Collections.Generic;

public class Custume_Set_Player : MonoBehaviour
{
	public GameObject[] Ob_SkinOb;
	
	private void Start ()
	{
		SendCustumeData ();
	}
	
	private void SendCustumeData ()
	{
		int Skin_1 = PlayerPrefs.GetInt ( "Skin_1" );
		int Skin_2 = PlayerPrefs.GetInt ( "Skin_2" );
		int Skin_3 = PlayerPrefs.GetInt ( "Skin_3" );
		Ob_SkinOb [( int )ITEMMODEL.SHIELD].SendMessage ( "SetCust", Skin_1, SendMessageOptions.RequireReceiver );
		Ob_SkinOb [( int )ITEMMODEL.HELMET].SendMessage ( "SetCust", Skin_2, SendMessageOptions.RequireReceiver );
		Ob_SkinOb [( int )ITEMMODEL.WING].SendMessage ( "SetCust", Skin_3, SendMessageOptions.RequireReceiver );
	}
	
	/// <summary>
	/// c_get[0] picks the object and c_get[1] is the value passed.
	/// </summary>
	public void SendCustume_ ( int[] c_get )
	{
		Ob_SkinOb [c_get [0]].SendMessage ( "SetCust", c_get [1], SendMessageOptions.RequireReceiver );
	}
}
