/*
 * Writes the player's level from the DataManager singleton's game data into the label once, at
 * Start.
 */
using UnityEngine;

public class Player_Lv_Ingame_Label : MonoBehaviour {

    public UILabel Label_PlayerLv;

    // Use this for initialization
	void Start () {
        Label_PlayerLv.text = string.Empty + Singleton<DataManager>.Instance.gameData.playerLevel;
	}

}
