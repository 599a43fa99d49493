/*
 * Runs the helmet page of a shop: it previews a helmet index on the player, picks which of the
 * equip, equipped, buy, upgrade and locked buttons show, fills the price, name and ability labels,
 * and handles equip, buy and upgrade presses. setsd is the hub that Awake and every successful
 * press goes through: it stores the index in State_Shd, sends it to PlayerOb, toggles UI_OB, then
 * runs SetCheckBtn and Set_AB_Label_Data. The equipped index is kept in PlayerPrefs "Skin_2",
 * while ownership, levels and the Gold_Key and Sliver_Key balances are kept in the DataManager
 * gameData.
 */
using UnityEngine;

public class Helmet_ScirptBox : MonoBehaviour {
	public static Helmet_ScirptBox instance;
	
	//UI Label ==============
	public UILabel Label_Price_Buy
	,Label_Price_Upgrade;
	/// <summary>
	/// Set by SetCheckBtn for the shown index and charged by tobuy_sd and toupgrade_sd.
	/// </summary>
	private int Price_Buy
	 , Price_Upgrade;
	public UILabel[] Label_AB;
	public UILabel Label_ShieldName;
	//--UI Label
	
	void Set_AB_Label_Data(int numb_ins_)
	{

		// The first three ability values print as "+N%", so 5 shows "+5%"; the array needs three
		// entries and Label_AB needs four labels.
		int[] sL_Add_data = (DataBaseScript.instance.DataGet_Helmet_Abil(numb_ins_));
		
		Label_AB[0].text = "+"+sL_Add_data[0]+"%";
		Label_AB[1].text = "+"+sL_Add_data[1]+"%";
		Label_AB[2].text = "+"+sL_Add_data[2]+"%";
		// refHelmet is read at numb_ins_+1, so helmet 0 uses row 1; a SHIELD_SPNUM of 0 swaps the
		// skill text for language entry 43 in gray.
		Label_AB[3].text = ""+DataBaseScript.instance.DataGet_Text_WeaponSkill(DataTableManager.Instance.refHelmet[numb_ins_+1].SHIELD_SPNUM);
		if(DataTableManager.Instance.refHelmet[numb_ins_+1].SHIELD_SPNUM == 0)
		{
			Label_AB[3].color = Color.gray;
			Label_AB[3].text = ""+DataTableManager.Instance.GetLanguageData(43);
		}else{
			Label_AB[3].color = Color.magenta;
		}
		
		for(int i =0;i<3; i++)
		{
			if(sL_Add_data[i]==0)
			{
				Label_AB[i].color = Color.gray;
			}else{
				Label_AB[i].color = Color.green;
			}
		}
		
	}
	/////////////////////////////////

	private void Awake()
	{
		instance = this;
		// GetInt gives 0 when "Skin_2" is unset. Because setsd runs in Awake,
		// DataBaseScript.instance, DataTableManager.Instance, the DataManager gameData and
		// PlayerOb must be usable by then.
		State_Shd = PlayerPrefs.GetInt("Skin_2");
		setsd(State_Shd);
	}
	
	
	/////////////////////////////////////////////////////////////////////////
	//////////////////////// control //////////////////////////
	////////////////////////////////////////////////////////////////////////////////

	public GameObject PlayerOb;
	public GameObject UI_OB;
	[HideInInspector]
	public int State_Shd;
	
	

	
	void setsd(int num_)
	{
		int[] sendedcust= new int[2];
		sendedcust[0] = (int)ITEMMODEL.HELMET;
		sendedcust[1] = num_;
		// Set before SetCheckBtn runs, because SetCheckBtn reads State_Shd rather than num_.
		State_Shd = num_;
		PlayerOb.SendMessage("SendCustume_",sendedcust,SendMessageOptions.RequireReceiver);
		// Turning UI_OB off and on makes Unity run OnDisable and then OnEnable on its components.
		UI_OB.SetActive(false);
		UI_OB.SetActive(true);
		SetCheckBtn();
		Set_AB_Label_Data(State_Shd);
	}

	
	///////////////////////////////////////////////////////// BTN /////////////////////////////////

	///////////////////////////helmet btns/////////////////////////////////////////////
	public GameObject BTN_EQUIP;
	public GameObject BTN_EQUIPED;
	public GameObject BTN_BUY;
	public GameObject BTN_UPGRADE;
	public GameObject BTN_LOCKED;


	///set choice btn
	void SetCheckBtn()
	{

		int get_buy_typ = DataTableManager.Instance.refHelmet[State_Shd+1].SHIELD_BUYTYPE;
		
		// In both owned branches the upgrade button shows while HelmetLv is under
		// Helmet_UpgradeMaxLv: with a cap of 10, level 9 shows it and level 10 hides it.
		if(State_Shd == PlayerPrefs.GetInt("Skin_2"))
		{
			BTN_EQUIP.SetActive(false);
			BTN_EQUIPED.SetActive(true);
			BTN_BUY.SetActive(false);
			BTN_LOCKED.SetActive(false);
			if(Singleton<DataManager>.Instance.gameData.HelmetLv[State_Shd]<DataBaseScript.instance.Helmet_UpgradeMaxLv)
			{
				BTN_UPGRADE.SetActive(true);
			}else{
				BTN_UPGRADE.SetActive(false);
			}
		}else{
			if(Singleton<DataManager>.Instance.gameData.HelmetHave[State_Shd])
			{
				BTN_EQUIP.SetActive(true);
				BTN_BUY.SetActive(false);
				BTN_LOCKED.SetActive(false);
				if(Singleton<DataManager>.Instance.gameData.HelmetLv[State_Shd]<DataBaseScript.instance.Helmet_UpgradeMaxLv)
				{
					BTN_UPGRADE.SetActive(true);
				}else{
					BTN_UPGRADE.SetActive(false);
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

				BTN_EQUIP.SetActive(false);
				BTN_UPGRADE.SetActive(false);
			}
			BTN_EQUIPED.SetActive(false);
		}
		
		
		Price_Buy = DataBaseScript.instance.DataGet_HelmetPrice(State_Shd);
		Price_Upgrade = DataBaseScript.instance.DataGet_Helmet_Upgrade_Price(State_Shd);
		
		Label_Price_Buy.text = ""+Price_Buy;
		Label_Price_Upgrade.text = ""+Price_Upgrade;
		
		Label_ShieldName.text = ""+DataTableManager.Instance.refHelmet[State_Shd+1].SHIELD_NAME;

	}
	
	///////////////////// btn action /////////////////
	
	void toequip_sd()
	{
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
		// Saving first makes SetCheckBtn treat this helmet as equipped.
		PlayerPrefs.SetInt("Skin_2",State_Shd);
		setsd(State_Shd);
		UIEF_A_Script.instance.Make_EF_Box(0);
		
	}
	
	void tobuy_sd()
	{
		// Gold_Key is read after LoadData. Example: 500 gold and a price of 300 leave 200, mark
		// the helmet owned and save before setsd redraws the page.
		Singleton<DataManager>.Instance.LoadData();
		if(Singleton<DataManager>.Instance.gameData.Gold_Key>=Price_Buy)
		{
			Singleton<DataManager>.Instance.gameData.Gold_Key-=Price_Buy;
			Singleton<DataManager>.Instance.gameData.HelmetHave[State_Shd] = true;
			Singleton<DataManager>.Instance.SaveData();
			setsd(State_Shd);
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_SYSTEM);
			var get_Message = DataTableManager.Instance.GetLanguageData(171);					EffectManager.instance.SystemMessage(get_Message,1);
			UIEF_A_Script.instance.Make_EF_Box(0);

		}else{
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_CANCEL);
			var get_Message = DataTableManager.Instance.GetLanguageData(172);					EffectManager.instance.SystemMessage(get_Message,2);
				
		}
	}
	
	void toupgrade_sd()
	{
		Singleton<DataManager>.Instance.LoadData();
		if(Singleton<DataManager>.Instance.gameData.Sliver_Key>=Price_Upgrade)
		{
			Singleton<DataManager>.Instance.gameData.Sliver_Key-=Price_Upgrade;
			// The level cap is kept by SetCheckBtn hiding BTN_UPGRADE, not by a check here.
			Singleton<DataManager>.Instance.gameData.HelmetLv[State_Shd]+=1;
			Singleton<DataManager>.Instance.SaveData();
			
			setsd(State_Shd);
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_SYSTEM);
			var get_Message = DataTableManager.Instance.GetLanguageData(156);				EffectManager.instance.SystemMessage(get_Message,1);
			UIEF_A_Script.instance.Make_EF_Box(0);

		}else{
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_CANCEL);
			var get_Message = DataTableManager.Instance.GetLanguageData(172);					EffectManager.instance.SystemMessage(get_Message,2);
				
		}
	}
	
}
