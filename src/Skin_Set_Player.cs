/*
 * Skins the player: Start reads the saved "Skin" index and SetRenderer gives PlayerSkin at that
 * index to every renderer in PlayerObRender.
 */
using UnityEngine;

public class Skin_Set_Player : MonoBehaviour {
	
	public Material[] PlayerSkin;
	
	public SkinnedMeshRenderer[] PlayerObRender;
	// Use this for initialization
	void Start () {
		int skinnum = PlayerPrefs.GetInt("Skin");
		SetRenderer(skinnum);
	}
	
	void SetRenderer(int skinnum)
	{
		for(int i =0;i<PlayerObRender.Length;i++)
			{
				PlayerObRender[i].material = PlayerSkin[skinnum];
			}
	}
	
	
}
