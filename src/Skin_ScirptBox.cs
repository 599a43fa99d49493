/*
 * Runs the skin page: setskin previews a skin index on PlayerOb, fills the price, name and ability
 * labels, and picks between the equip, equipped, buy and locked buttons. tobuy_skin spends gem and
 * toequip_skin saves the choice, and both redraw through setskin. The equipped index is kept in
 * PlayerPrefs "Skin" and ownership in gameData.SkinHave.
 */
using UnityEngine;

public class Skin_ScirptBox : MonoBehaviour {
	public static Skin_ScirptBox instance;
	/// <summary>
	/// The previewed index; tobuy_skin and toequip_skin act on it, and UIButtonMessageSkin reads it
	/// to color its frame.
	/// </summary>
	[HideInInspector]
	public int State_Skin;
	public GameObject PlayerOb;
	public GameObject UI_OB;
	
	
	public GameObject BTN_EQUIP;
	public GameObject BTN_EQUIPED;
	public GameObject BTN_BUY;
	public GameObject BTN_LOCKED;
	
	public UILabel Label_Price;
	[HideInInspector]
	public int Price_Skin;
	
	public UILabel Label_SkinName;
	public UILabel[] Label_AB;
	
	void Set_AB_Label_Data(int numb_ins_)
	{
		
		// Only the first ability value is shown, as "+N%", gray when 0 and green otherwise;
		// Label_AB[1] ends up holding language entry 43 in gray.
		int[] sL_Add_data = (DataBaseScript.instance.DataGet_Skin_Abil(numb_ins_));

		Label_AB[0].text = "+"+sL_Add_data[0]+"%";
		Label_AB[1].text = ""+(DataTableManager.Instance.refSkin[numb_ins_+1].SKIN_ETC);
		Label_AB[1].color = Color.gray;
		
		Label_AB[1].text = ""+DataTableManager.Instance.GetLanguageData(43);
		
		if(sL_Add_data[0]==0)
		{
			Label_AB[0].color = Color.gray;
		}else{
			Label_AB[0].color = Color.green;
		}
		
	}
	/////////////////////////////////

	private void Awake()
	{
		instance = this;
		State_Skin = PlayerPrefs.GetInt("Skin");
		
		
		// Marks skin 0 owned and saves when it is not, which matches the 0 that GetInt returns
		// when "Skin" is unset.
		if(!Singleton<DataManager>.Instance.gameData.SkinHave[0])
		{	
			Singleton<DataManager>.Instance.gameData.SkinHave[0] = true;
			Singleton<DataManager>.Instance.SaveData();
		}
		setskin(State_Skin);

	}
	
	
	/////////////////////////////////////////////////////////////////////////
	//////////////////////// control //////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	
	void setskin(int getskinnum)
	{
		// State_Skin is set before UI_OB is toggled, so OnEnable handlers that read
		// Skin_ScirptBox.instance.State_Skin see the new index.
		State_Skin = getskinnum;
		PlayerOb.SendMessage("SetRenderer",State_Skin);
		UI_OB.SetActive(false);
		UI_OB.SetActive(true);
		
		Price_Skin = DataBaseScript.instance.DataGet_SkinPrice(getskinnum);
		Label_Price.text = ""+Price_Skin;
		
		// refSkin is read at index+1, so skin 2 uses row 3.
		int get_buy_typ = DataTableManager.Instance.refSkin[getskinnum+1].SKIN_BUYTYPE;
		
		if(Singleton<DataManager>.Instance.gameData.SkinHave[getskinnum])
		{
			BTN_BUY.SetActive(false);
			BTN_LOCKED.SetActive(false);
			// An owned skin shows Equipped if it is the saved "Skin", and Equip otherwise.
			if(PlayerPrefs.GetInt("Skin")==getskinnum)
			{
				BTN_EQUIPED.SetActive(true);
				BTN_EQUIP.SetActive(false);
			}else{
				BTN_EQUIPED.SetActive(false);
				BTN_EQUIP.SetActive(true);
			}
		}else{
			// ARENA, LEVELX and ANI are not bought in the shop: they lock as NOTHERCLOSED does.
			switch(get_buy_typ)
			{
			case (int)SHOP_BUYTYPE.NONOTHER: BTN_BUY.SetActive(true); BTN_LOCKED.SetActive(false); break;
			case (int)SHOP_BUYTYPE.ARENA:
			case (int)SHOP_BUYTYPE.LEVELX :
			case (int)SHOP_BUYTYPE.ANI :
			case (int)SHOP_BUYTYPE.NOTHERCLOSED : BTN_BUY.SetActive(false); BTN_LOCKED.SetActive(true); break;
			case (int)SHOP_BUYTYPE.ETC : BTN_BUY.SetActive(false); BTN_LOCKED.SetActive(true); break;
			
				
			}
			
			BTN_EQUIPED.SetActive(false);
			BTN_EQUIP.SetActive(false);
		}
		Set_AB_Label_Data(State_Skin);
		
		Label_SkinName.text = ""+DataTableManager.Instance.refSkin[State_Skin+1].SKIN_NAME;
		
	}
	///////////////////// btn action /////////////////
	void tobuy_skin()
	{
		Singleton<DataManager>.Instance.LoadData();
		// Price_Skin was cached by setskin, so the shown skin's price is charged; for example, 80
		// gem and a price of 50 leave 30. With too little gem it plays the cancel sound and calls
		// MakeNotenough(1).
		if(Singleton<DataManager>.Instance.gameData.gem>=Price_Skin)
		{
			Singleton<DataManager>.Instance.gameData.gem-=Price_Skin;
			Singleton<DataManager>.Instance.gameData.SkinHave[State_Skin] = true;
			Singleton<DataManager>.Instance.SaveData();
			
			setskin(State_Skin);
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_SYSTEM);
			var get_Message = DataTableManager.Instance.GetLanguageData(171);					EffectManager.instance.SystemMessage(get_Message,1);
			UIEF_A_Script.instance.Make_EF_Box(0);
			
		}else{
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_CANCEL);
			EffectManager.instance.MakeNotenough(1);
		}
	}
	
	void toequip_skin()
	{
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
		PlayerPrefs.SetInt("Skin",State_Skin);
		setskin(State_Skin);
		UIEF_A_Script.instance.Make_EF_Box(0);
		
	}
	
}
