/*
 * Runs the crafting screen. Inven_State picks the visible tab, and Inven_Number picks the page
 * shown in all four page arrays. Inven_State_Selected and Inven_Num name the recipe in the detail
 * panel, which comes from refCraft[Inven_Num + 100 × category]. CheckCraft fills the need_* fields
 * and must run before CheckCraft_Btn or tocraft reads them. tocraft spends three materials, marks
 * the item owned, saves and redraws. BTN_Craft reads instance to highlight the selected slot.
 */
using UnityEngine;

public class Craft_Script : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, and read by BTN_Craft.SETUI.
	/// </summary>
	public static Craft_Script instance;
	public UISprite[] Sprite_Tap;
	/// <summary>
	/// Index into both Sprite_Tap and UI_INVEN, so it must stay below both lengths.
	/// </summary>
	[HideInInspector]public int Inven_State=0;
	/// <summary>
	/// Category of the recipe in the detail panel. It can differ from Inven_State after toinven
	/// changes the tab without a new choice.
	/// </summary>
	[HideInInspector]public int Inven_State_Selected =0;
	[HideInInspector]public int Inven_Num=1;
	public UISprite[] Sprite_Material;
	public UILabel[] Label_Material_Numb;
	public UISprite Sprite_Item;
	public UILabel Label_Name;
	public GameObject[] UI_INVEN;
	public GameObject BTN_CRAFT;
	public GameObject BTN_LOCK;
	public GameObject BTN_HAVE;
	public UISprite Sprite_CraftSp;
	/// <summary>
	/// Material ids and counts of the shown recipe. CheckCraft fills them, and CheckCraft_Btn and
	/// tocraft read them.
	/// </summary>
	private int need_m1_;
	private int need_m2_;
	private int need_m3_;
	private int need_m1_numb;
	private int need_m2_numb;
	private int need_m3_numb;
	
	/// <summary>
	/// One page index shared by all four page arrays.
	/// </summary>
	public int Inven_Number=0;
	
	public GameObject btn_right;
	public GameObject btn_left;
	public UILabel Label_rl;
	
	

	/// <summary>
	/// All four arrays are walked with INVEN_SKIN's length, so none may be shorter.
	/// </summary>
	public GameObject[] INVEN_SKIN;
	public GameObject[] INVEN_SHIELD;
	public GameObject[] INVEN_HELMET;
	public GameObject[] INVEN_WING;
	
	
	void Awake()
	{
		// Awake runs before every Start of objects loaded with the scene, so the slots' Start can
		// already use instance.
		instance = this;
	}
	// Use this for initialization
	void Start () {
		Inven_State = 0;
		Inven_Number=0;
		Inven_State_Selected = Inven_State;
		SetUI();
		CheckCraft();
	}
	void SetUI()
	{
		
		// The loop bound comes from Sprite_Tap but also indexes UI_INVEN.
		for(int t=0;t<Sprite_Tap.Length;t++)
		{
			Sprite_Tap[t].color= Color.white;
			UI_INVEN[t].SetActive(false);
		}
		Sprite_Tap[Inven_State].color= Color.green;
		UI_INVEN[Inven_State].SetActive(true);
		
		for(int s =0;s<INVEN_SKIN.Length;s++)
		{
			INVEN_SKIN[s].SetActive(false);
			INVEN_SHIELD[s].SetActive(false);
			INVEN_HELMET[s].SetActive(false);
			INVEN_WING[s].SetActive(false);
		}
		INVEN_SKIN[Inven_Number].SetActive(true);
		INVEN_SHIELD[Inven_Number].SetActive(true);
		INVEN_HELMET[Inven_Number].SetActive(true);
		INVEN_WING[Inven_Number].SetActive(true);
		
		// Page 0 of 3 shows "1/3".
		Label_rl.text = (Inven_Number+1) + "/" + INVEN_SKIN.Length;
		
		CheckRLBTN();
	}
	
	void CheckRLBTN()
	{
		if(Inven_Number>0)
		{
			btn_left.SetActive(true);
		}
		else
		{
			btn_left.SetActive(false);
		}
		if(Inven_Number<INVEN_SKIN.Length-1)
		{
			btn_right.SetActive(true);
		}
		else
		{
			btn_right.SetActive(false);
		}
		// On tab 4 both arrows are hidden whatever the page.
		if(Inven_State==4)
		{
			btn_left.SetActive(false);
			btn_right.SetActive(false);
		}
	}
	
	void CheckCraft()
	{
		// The detail panel follows whichever tab is visible.
		Inven_State_Selected = Inven_State;
		int list = 0;
		string sprite = string.Empty;
		string item_name = string.Empty;
		int sprite_offset = 0;
		switch (Inven_State_Selected)
		{
		case 0: sprite="PS";
			// C_GETITEMNUM indexes the name tables directly, while the ownership arrays use
			// C_GETITEMNUM − 1.
			list = Inven_Num ;item_name = string.Empty+DataTableManager.Instance.refSkin[DataTableManager.Instance.refCraft[list].C_GETITEMNUM].SKIN_NAME; sprite_offset=0; break;
		case 1: sprite="s";
			list = Inven_Num +100;item_name = string.Empty+DataTableManager.Instance.refShield[DataTableManager.Instance.refCraft[list].C_GETITEMNUM].SHIELD_NAME;sprite_offset=-1; break;
		case 2: sprite="c";
			list = Inven_Num +200;item_name = string.Empty+DataTableManager.Instance.refHelmet[DataTableManager.Instance.refCraft[list].C_GETITEMNUM].SHIELD_NAME;sprite_offset=-1; break;
		case 3: sprite="w";
			list = Inven_Num +300;item_name = string.Empty+DataTableManager.Instance.refWing[DataTableManager.Instance.refCraft[list].C_GETITEMNUM].WING_NAME;sprite_offset=-1; break;
		case 4: break;
	
		}
		// Uses the same naming as BTN_Craft, prefix plus C_GETITEMNUM + offset, so the detail
		// sprite matches the slot sprite.
		Sprite_Item.spriteName = sprite+string.Empty+(DataTableManager.Instance.refCraft[list].C_GETITEMNUM+sprite_offset);
		Label_Name.text = string.Empty +item_name;
		need_m1_ = DataTableManager.Instance.refCraft[list].C_M1;
		need_m2_ = DataTableManager.Instance.refCraft[list].C_M2;
		need_m3_ = DataTableManager.Instance.refCraft[list].C_M3;
		need_m1_numb = DataTableManager.Instance.refCraft[list].C_M1_N;
		need_m2_numb = DataTableManager.Instance.refCraft[list].C_M2_N;
		need_m3_numb = DataTableManager.Instance.refCraft[list].C_M3_N;
		
		Sprite_Material[0].spriteName = "m_"+need_m1_;
		// Owning 3 of a material that needs 5 shows "3/5", colored red below.
		Label_Material_Numb[0].text = Singleton<DataManager>.Instance.gameData.material[need_m1_]+ "/" + need_m1_numb;
		
		Sprite_Material[1].spriteName = "m_"+need_m2_;
		Label_Material_Numb[1].text = Singleton<DataManager>.Instance.gameData.material[need_m2_]+ "/" + need_m2_numb;
		
		Sprite_Material[2].spriteName = "m_"+need_m3_;
		Label_Material_Numb[2].text = Singleton<DataManager>.Instance.gameData.material[need_m3_]+ "/" + need_m3_numb;
		
		if(Singleton<DataManager>.Instance.gameData.material[need_m1_]>=need_m1_numb){Label_Material_Numb[0].color = Color.green;}
		else{Label_Material_Numb[0].color = Color.red;}
		if(Singleton<DataManager>.Instance.gameData.material[need_m2_]>=need_m2_numb){Label_Material_Numb[1].color = Color.green;}
		else{Label_Material_Numb[1].color = Color.red;}
		if(Singleton<DataManager>.Instance.gameData.material[need_m3_]>=need_m3_numb){Label_Material_Numb[2].color = Color.green;}
		else{Label_Material_Numb[2].color = Color.red;}
		// Runs last because it reads the need_* values set just above.
		CheckCraft_Btn();
	}
	void CheckCraft_Btn()
	{
		bool have_item = false;
		int itenum = 0;
		int	trans_item_num=0;

		switch (Inven_State_Selected)
		{
		case 0: 
			itenum = Inven_Num;
			trans_item_num = DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM;
			if(Singleton<DataManager>.Instance.gameData.SkinHave[trans_item_num-1]==true)
			{have_item = true;}
			else{have_item = false;}
			break;
		case 1: 
			itenum = Inven_Num+100;
			trans_item_num = DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM;
			if(Singleton<DataManager>.Instance.gameData.ShieldHave[trans_item_num-1]==true)
			{have_item = true;}
			else{have_item = false;}
			break;
		case 2: 
			itenum = Inven_Num+200;
			trans_item_num = DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM;
			if(Singleton<DataManager>.Instance.gameData.HelmetHave[trans_item_num-1]==true)
			{have_item = true;}
			else{have_item = false;}
			break;
		case 3: 
			itenum = Inven_Num+300;
			trans_item_num = DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM;
			if(Singleton<DataManager>.Instance.gameData.WingHave[trans_item_num-1]==true)
			{have_item = true;}
			else{have_item = false;}
			break;
		}
		// An owned item shows only BTN_HAVE. Otherwise the craft button shows, and its sprite
		// turns green when all three materials suffice. BTN_LOCK is hidden in both cases.
		if(have_item)
		{
			BTN_CRAFT.SetActive(false);
			BTN_LOCK.SetActive(false);
			BTN_HAVE.SetActive(true);
		}
		else
		{
			BTN_CRAFT.SetActive(true);
			BTN_LOCK.SetActive(false);
			BTN_HAVE.SetActive(false);
			if(Singleton<DataManager>.Instance.gameData.material[need_m1_]>=need_m1_numb &&
				Singleton<DataManager>.Instance.gameData.material[need_m2_]>=need_m2_numb &&
				Singleton<DataManager>.Instance.gameData.material[need_m3_]>=need_m3_numb)
			{
				Sprite_CraftSp.spriteName = "ButtonPressed_Green";
			}
			else
			{
				Sprite_CraftSp.spriteName = "ButtonPressed";
			}
		}
		
	}
	
	void toinven(int is_)
	{
		// Changing the tab resets to the first page but leaves the selected recipe and the detail
		// panel unchanged.
		Inven_Number =0;
		Inven_State = is_;
		SetUI();
	}
	
	void toselect(int numb)
	{
		// The selection takes the category of the tab in view.
		Inven_State_Selected = Inven_State;
		Inven_Num = numb;
		SetUI();
		CheckCraft();
	}
	
	void tocraft()
	{
		if(Singleton<DataManager>.Instance.gameData.material[need_m1_]>=need_m1_numb &&
			Singleton<DataManager>.Instance.gameData.material[need_m2_]>=need_m2_numb &&
			Singleton<DataManager>.Instance.gameData.material[need_m3_]>=need_m3_numb)
		{
			// Materials are deducted before ownership is set. Holding 7 with 5 needed leaves 2.
			Singleton<DataManager>.Instance.gameData.material[need_m1_]-=need_m1_numb;
			Singleton<DataManager>.Instance.gameData.material[need_m2_]-=need_m2_numb;
			Singleton<DataManager>.Instance.gameData.material[need_m3_]-=need_m3_numb;
			int list=0;
			int listnum = 0;
			switch (Inven_State_Selected)
			{
			case 0: 
				list = Inven_Num ;
				listnum = DataTableManager.Instance.refCraft[list].C_GETITEMNUM;
				Singleton<DataManager>.Instance.gameData.SkinHave[listnum-1]=true;
				break;
			case 1:
				list = Inven_Num + 100;
				listnum = DataTableManager.Instance.refCraft[list].C_GETITEMNUM;
				Singleton<DataManager>.Instance.gameData.ShieldHave[listnum-1]=true;
				break;
			case 2: list = Inven_Num + 200;
				listnum = DataTableManager.Instance.refCraft[list].C_GETITEMNUM;
				Singleton<DataManager>.Instance.gameData.HelmetHave[listnum-1]=true;
				break;
			case 3: list = Inven_Num + 300;
				listnum = DataTableManager.Instance.refCraft[list].C_GETITEMNUM;
				Singleton<DataManager>.Instance.gameData.WingHave[listnum-1]=true;
				break;
			}
			
			// The save comes after the deductions and the ownership flag, so both are written
			// together.
			Singleton<DataManager>.Instance.SaveData();
			// Returns the view to the crafted item's tab. CheckCraft then shows BTN_HAVE and the
			// reduced counts.
			Inven_State = Inven_State_Selected;
			SetUI();
			CheckCraft();
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_SYSTEM);
			string msg = DataTableManager.Instance.GetLanguageData(199);
			EffectManager.instance.SystemMessage(msg,1);
		}
		else
		{
			EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_CANCEL);
			string msg = DataTableManager.Instance.GetLanguageData(158);
			EffectManager.instance.SystemMessage(msg,2);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void toright()
	{
		// CheckRLBTN hides the arrows at each end, which keeps Inven_Number within the page
		// arrays.
		Inven_Number++;
		SetUI();
	}
	
	void toleft()
	{
		Inven_Number--;
		SetUI();
	}
}
