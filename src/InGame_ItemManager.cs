/*
 * Holds prefab arrays for items, gold and skills, exposed through a static instance assigned in
 * Start.
 */
using UnityEngine;

public class InGame_ItemManager : MonoBehaviour {
	
	public static InGame_ItemManager instance;
	
	public GameObject[] ItemObject;
	public GameObject[] ItemGold;
	
	public GameObject[] SkillObject;
	public GameObject[] SkillObject_Hitted;
	public GameObject[] SkillObject_Attacked;
	
	void Start () {
		instance = this;
	}
}
