/*
 * Shows one costume object: SetCust turns every entry of Ob_Custume off, then turns index CustNum
 * on.
 */
using UnityEngine;

public class Set_Custume : MonoBehaviour {
	
	public GameObject[] Ob_Custume;
	
	//-------------------Set skin-------------
	public void SetCust(int CustNum)
	{
		for(int i =0;i<Ob_Custume.Length;i++)
		{
			Ob_Custume[i].SetActive(false);
		}
		Ob_Custume[CustNum].SetActive(true);
	}
	//-------------------Set skin-------------
	
}
