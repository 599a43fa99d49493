/*
 * Copies the gold and gem counts from saved game data into labels every frame. Keys, books and
 * honor are copied only when their own flag is ticked.
 */
using UnityEngine;

public class UI_TOPFORM : MonoBehaviour
{
	public UILabel LABEL_GOLD;
	public UILabel LABEL_GEM;

	public bool Key_Bool;
	public UILabel LABEL_S_KEY;
	public UILabel LABEL_G_KEY;

	public bool Book_Bool;
	public UILabel LABEL_S_BOOK;
	public UILabel LABEL_G_BOOK;

	public bool Honor_Bool;
	public UILabel LABEL_B_HONOR;

	void Update()
	{
		SetUI();
	}
	
	void SetUI()
	{
		LABEL_GOLD.text = ""+Singleton<DataManager>.Instance.gameData.gold;
		LABEL_GEM.text = ""+Singleton<DataManager>.Instance.gameData.gem;

		// Labels in a group whose flag is off are never touched, so they may be left unassigned.
		if(Key_Bool == true)
		{
			LABEL_S_KEY.text = ""+Singleton<DataManager>.Instance.gameData.Sliver_Key;
			LABEL_G_KEY.text = ""+Singleton<DataManager>.Instance.gameData.Gold_Key;
		}

		if(Book_Bool == true)
		{
			LABEL_S_BOOK.text = ""+Singleton<DataManager>.Instance.gameData.Normal_Book;				
			LABEL_G_BOOK.text = ""+Singleton<DataManager>.Instance.gameData.Rare_Book;				

		}
		
		if(Honor_Bool == true)
		{
			LABEL_B_HONOR.text = ""+Singleton<DataManager>.Instance.gameData.B_Honor;				
		}
	}
}
