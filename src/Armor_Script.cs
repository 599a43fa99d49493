/*
 * Runs an NGUI equipment screen made of five parts: tabs that swap inventory panels, and a grid of
 * armor slots whose levels live in the saved game data. It also offers a gold-paid upgrade for the
 * selected slot, and four paged lists for skins, shields, helmets and wings. Awake reads the level
 * cap and grants the first entry of each list when helmet slot 0 is unowned. Start resets every
 * selection and builds all views. The handlers have no callers in this class and take no argument
 * or one int, the form SendMessage delivers. Each handler changes one index and then rebuilds
 * every view that depends on it from the saved data.
 */
using UnityEngine;
using System.Collections; using System.Collections.Generic;

public class Armor_Script : MonoBehaviour
{
	/// <summary>
	/// Highest image number per armor slot; SetSprite caps the level at this value, so levels past
	/// it reuse the last image.
	/// </summary>
	public int[] LimitImg;
	[HideInInspector]
	public int Armor_State;
	public GameObject[] UI_INFORALL;
	public UILabel[] Label_EndAbility;
	public UILabel[] Label_ItemAbility;
	public UILabel Label_ItemName;
	public UILabel Label_Itemplus;
	public UILabel[] Label_ItemPlus_inven;
	public UISprite[] Sprite_Inven;
	public UILabel Label_UpgradePrice;
	public UISprite[] Sprite_Armor_Inven;
	public UISprite Sprite_Armor_1;
	public UISprite Sprite_Armor_2;
	public GameObject Btn_Upgrade;
	public GameObject Btn_Upgrade_Max;
	[HideInInspector]
	public int Price_Upgrade;
	[HideInInspector]
	public int Max_Upgrade;
	public ParticleSystem[] EF_UPGRADE_ALL;
	public UISprite[] Sprite_Button_Left;
	public GameObject[] UI_Inven;
	[HideInInspector]
	public int Inven_State;
	public UILabel Label_Upsiede;
	public GameObject[] UI_Skin_Inven;
	public UILabel Label_Skin_Inven;
	/// <summary>
	/// Page index into UI_Skin_Inven; the Sd, Hel and Wing indices below work the same way. Each
	/// stays in range because Check_Skin_RL_Btn hides the arrow that would step past either end.
	/// </summary>
	private int Skin_Inven_Num;
	public GameObject Skin_Btn_Right;
	public GameObject Skin_Btn_Left;
	public GameObject[] UI_Sd_Inven;
	public UILabel Label_Sd_Inven;
	private int Sd_Inven_Num;
	public GameObject Sd_Btn_Right;
	public GameObject Sd_Btn_Left;
	public GameObject[] UI_Hel_Inven;
	public UILabel Label_Hel_Inven;
	private int Hel_Inven_Num;
	public GameObject Hel_Btn_Right;
	public GameObject Hel_Btn_Left;
	public GameObject[] UI_Wing_Inven;
	public UILabel Label_Wing_Inven;
	private int Wing_Inven_Num;
	public GameObject Wing_Btn_Right;
	public GameObject Wing_Btn_Left;
	
	/// <summary>
	/// Hides every page of each list, shows the one at its index and writes a one-based counter,
	/// e.g. index 0 of four pages gives "1/4". Every index must already be within its array.
	/// </summary>
	private void SetUI_Inven_All ()
	{
		for ( int i = 0; i < UI_Skin_Inven.Length; i++ ) {
			UI_Skin_Inven [i].SetActive ( false );
		}
		UI_Skin_Inven [Skin_Inven_Num].SetActive ( true );
		Label_Skin_Inven.text = ( Skin_Inven_Num + 1 ) + "/" + UI_Skin_Inven.Length;
		for ( int j = 0; j < UI_Sd_Inven.Length; j++ ) {
			UI_Sd_Inven [j].SetActive ( false );
		}
		UI_Sd_Inven [Sd_Inven_Num].SetActive ( true );
		Label_Sd_Inven.text = ( Sd_Inven_Num + 1 ) + "/" + UI_Sd_Inven.Length;
		for ( int k = 0; k < UI_Hel_Inven.Length; k++ ) {
			UI_Hel_Inven [k].SetActive ( false );
		}
		UI_Hel_Inven [Hel_Inven_Num].SetActive ( true );
		Label_Hel_Inven.text = ( Hel_Inven_Num + 1 ) + "/" + UI_Hel_Inven.Length;
		for ( int l = 0; l < UI_Wing_Inven.Length; l++ ) {
			UI_Wing_Inven [l].SetActive ( false );
		}
		UI_Wing_Inven [Wing_Inven_Num].SetActive ( true );
		Label_Wing_Inven.text = ( Wing_Inven_Num + 1 ) + "/" + UI_Wing_Inven.Length;
		Check_Skin_RL_Btn ();
	}
	
	/// <summary>
	/// A left arrow shows only when the index is above 0, and a right arrow only below the last
	/// page. With three pages and index 2 the left shows and the right hides; a one-page list shows
	/// neither.
	/// </summary>
	private void Check_Skin_RL_Btn ()
	{
		if ( Skin_Inven_Num > 0 ) {
			Skin_Btn_Left.SetActive ( true );
		} else {
			Skin_Btn_Left.SetActive ( false );
		}
		if ( Skin_Inven_Num < UI_Skin_Inven.Length - 1 ) {
			Skin_Btn_Right.SetActive ( true );
		} else {
			Skin_Btn_Right.SetActive ( false );
		}
		if ( Sd_Inven_Num > 0 ) {
			Sd_Btn_Left.SetActive ( true );
		} else {
			Sd_Btn_Left.SetActive ( false );
		}
		if ( Sd_Inven_Num < UI_Sd_Inven.Length - 1 ) {
			Sd_Btn_Right.SetActive ( true );
		} else {
			Sd_Btn_Right.SetActive ( false );
		}
		if ( Hel_Inven_Num > 0 ) {
			Hel_Btn_Left.SetActive ( true );
		} else {
			Hel_Btn_Left.SetActive ( false );
		}
		if ( Hel_Inven_Num < UI_Hel_Inven.Length - 1 ) {
			Hel_Btn_Right.SetActive ( true );
		} else {
			Hel_Btn_Right.SetActive ( false );
		}
		if ( Wing_Inven_Num > 0 ) {
			Wing_Btn_Left.SetActive ( true );
		} else {
			Wing_Btn_Left.SetActive ( false );
		}
		if ( Wing_Inven_Num < UI_Wing_Inven.Length - 1 ) {
			Wing_Btn_Right.SetActive ( true );
		} else {
			Wing_Btn_Right.SetActive ( false );
		}
	}
	
	/// <summary>
	/// Each arrow handler plays the click sound, moves one index by one and redraws all four lists,
	/// which also refreshes the arrows.
	/// </summary>
	private void toright_skin ()
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Skin_Inven_Num++;
		SetUI_Inven_All ();
	}
	
	private void toleft_skin ()
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Skin_Inven_Num--;
		SetUI_Inven_All ();
	}
	
	private void toright_sd ()
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Sd_Inven_Num++;
		SetUI_Inven_All ();
	}
	
	private void toleft_sd ()
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Sd_Inven_Num--;
		SetUI_Inven_All ();
	}
	
	private void toright_hel ()
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Hel_Inven_Num++;
		SetUI_Inven_All ();
	}
	
	private void toleft_hel ()
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Hel_Inven_Num--;
		SetUI_Inven_All ();
	}
	
	private void toright_wing ()
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Wing_Inven_Num++;
		SetUI_Inven_All ();
	}
	
	private void toleft_wing ()
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Wing_Inven_Num--;
		SetUI_Inven_All ();
	}

	private void Awake ()
	{
		// Read once here; CheckUpgradeBtn compares the selected slot's level against it.
		Max_Upgrade = DataBaseScript.instance.Equipment_UpgradeMaxLv;
		CheckFIRSTINVEN ();
	}
	
	private void Start ()
	{
		FrameManager.instance.SetFrame ();
		Inven_State = 0;
		Price_Upgrade = 0;
		Armor_State = 0;
		SetUI ();
		SetUI_Inven ();
		// The page indices are reset before SetUI_Inven_All, which indexes each page array with
		// them.
		Skin_Inven_Num = 0;
		Sd_Inven_Num = 0;
		Hel_Inven_Num = 0;
		Wing_Inven_Num = 0;
		SetUI_Inven_All ();
	}
	
	/// <summary>
	/// Grants slot 0 of all four lists when helmet slot 0 is unowned, then saves on every call
	/// whether or not anything was granted.
	/// </summary>
	private void CheckFIRSTINVEN ()
	{
		if ( !Singleton<DataManager>.Instance.gameData.HelmetHave [0] ) {
			Singleton<DataManager>.Instance.gameData.SkinHave [0] = true;
			Singleton<DataManager>.Instance.gameData.HelmetHave [0] = true;
			Singleton<DataManager>.Instance.gameData.ShieldHave [0] = true;
			Singleton<DataManager>.Instance.gameData.WingHave [0] = true;
		}
		Singleton<DataManager>.Instance.SaveData ();
	}
	
	/// <summary>
	/// UI_Inven, UI_INFORALL and Sprite_Button_Left are indexed together, so the latter two need at
	/// least as many entries as UI_Inven. The active tab is tinted green and its title comes from
	/// the language table; states outside 0–4 keep the previous title.
	/// </summary>
	private void SetUI_Inven ()
	{
		for ( int i = 0; i < UI_Inven.Length; i++ ) {
			UI_Inven [i].SetActive ( false );
			UI_INFORALL [i].SetActive ( false );
			Sprite_Button_Left [i].color = Color.white;
		}
		UI_Inven [Inven_State].SetActive ( true );
		UI_INFORALL [Inven_State].SetActive ( true );
		Sprite_Button_Left [Inven_State].color = Color.green;
		switch ( Inven_State ) {
		case 0:
			Label_Upsiede.text = DataTableManager.Instance.GetLanguageData ( 3 );
			break;
		case 1:
			Label_Upsiede.text = DataTableManager.Instance.GetLanguageData ( 2 );
			break;
		case 2:
			Label_Upsiede.text = DataTableManager.Instance.GetLanguageData ( 161 );
			break;
		case 3:
			Label_Upsiede.text = DataTableManager.Instance.GetLanguageData ( 162 );
			break;
		case 4:
			Label_Upsiede.text = DataTableManager.Instance.GetLanguageData ( 163 );
			break;
		}
	}
	
	private void toinven ( int getint_ )
	{
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
		Inven_State = getint_;
		SetUI_Inven ();
	}
	
	/// <summary>
	/// Changing the selection rebuilds the whole armor view, which also recomputes Price_Upgrade
	/// for the new slot.
	/// </summary>
	private void SelectArmor ( int i )
	{
		Armor_State = i;
		SetUI ();
		EffectManager.instance.AudioPlay ( AUDIOFILE.BTN_SOUND );
	}
	
	/// <summary>
	/// Builds a sprite name from a two-letter prefix for slots 0–7 and a level capped by LimitImg;
	/// PLUS_1 uses the next level. Example: slot 2 at level 4 with PLUS_1 gives _lv 5, and a
	/// LimitImg of 3 caps it, so the result is "NE3". Other slot numbers leave the prefix empty.
	/// </summary>
	private string SetSprite ( int invennum, bool PLUS_1 )
	{
		string Name_add = string.Empty;
		int num;
		switch ( invennum ) {
		case 0:
			Name_add = "AC";
			break;
		case 1:
			Name_add = "HD";
			break;
		case 2:
			Name_add = "NE";
			break;
		case 3:
			Name_add = "GL";
			break;
		case 4:
			Name_add = "AM";
			break;
		case 5:
			Name_add = "SD";
			break;
		case 6:
			Name_add = "PA";
			break;
		case 7:
			Name_add = "SS";
			break;
		}
		int _lv = 0;
		if ( !PLUS_1 ) {
			_lv = Singleton<DataManager>.Instance.gameData.ArmorLv [invennum];
		} else {
			_lv = Singleton<DataManager>.Instance.gameData.ArmorLv [invennum] + 1;
		}
		if ( LimitImg [invennum] >= _lv ) {
			num = _lv;
		} else {
			num = LimitImg [invennum];
		}
		return Name_add + num;
	}
	
	private void SetUI ()
	{
		// The loop assumes Label_ItemPlus_inven, Sprite_Armor_Inven and ArmorLv each have at least
		// as many entries as Sprite_Inven. All tints reset to white before the selected one turns
		// green.
		for ( int i = 0; i < Sprite_Inven.Length; i++ ) {
			Sprite_Inven [i].color = Color.white;
			Label_ItemPlus_inven [i].text = "+" + Singleton<DataManager>.Instance.gameData.ArmorLv [i];
			Sprite_Armor_Inven [i].spriteName = SetSprite ( i, false );
		}
		Sprite_Armor_1.spriteName = SetSprite ( Armor_State, false );
		// The second preview shows the image for the level an upgrade would reach.
		Sprite_Armor_2.spriteName = SetSprite ( Armor_State, true );
		Label_Itemplus.text = "+" + Singleton<DataManager>.Instance.gameData.ArmorLv [Armor_State];
		Sprite_Inven [Armor_State].color = Color.green;
		float[] armor_infor = DataBaseScript.instance.DataGet_Armor_InforData ();
		float[] firstweapon = DataBaseScript.instance.DataGet_Weapon ( 1, 0 );
		float atk_finish = firstweapon [5];
		// Weapon table entry 5 plus the armor bonus inside an NGUI colour tag; e.g. 120 and 30
		// show "120+[99ff00]30". Both values are truncated to int.
		Label_EndAbility [0].text = ( int )atk_finish + "+[99ff00]" + ( int )armor_infor [0];
		Label_EndAbility [1].text = string.Empty + ( int )armor_infor [1];
		Label_EndAbility [2].text = "+" + ( int )armor_infor [2] + "%";
		Label_EndAbility [3].text = "+" + ( int )armor_infor [3] + "%";
		// Row layout used below: entry 0 is the upgrade price and entries 1 to 4 are the four
		// stats, the last two shown as percentages.
		float[] armor_ability = DataBaseScript.instance.DataGet_Armor ( Armor_State, Singleton<DataManager>.Instance.gameData.ArmorLv [Armor_State] );
		Label_ItemAbility [0].text = "+" + armor_ability [1];
		Label_ItemAbility [1].text = "+" + armor_ability [2];
		Label_ItemAbility [2].text = "+" + armor_ability [3] + "%";
		Label_ItemAbility [3].text = "+" + armor_ability [4] + "%";
		// Stats equal to zero stay white; nonzero ones turn green.
		for ( int i = 0; i < 4; i++ ) {
			if ( armor_ability [i + 1] == 0 ) {
				Label_ItemAbility [i].color = Color.white;
			} else {
				Label_ItemAbility [i].color = Color.green;
			}
		}
		Label_UpgradePrice.text = string.Empty + ( int )armor_ability [0];
		Price_Upgrade = ( int )armor_ability [0];
		Label_ItemName.text = string.Empty + DataBaseScript.instance.DataGet_Armor_Name ( Armor_State );
		// Runs last, after the level is read, so the max button replaces the upgrade button once
		// the cap is reached.
		CheckUpgradeBtn ();
	}
	
	private void CheckUpgradeBtn ()
	{
		// A level below the cap shows the upgrade button; with a cap of 10, level 10 shows the max
		// button instead.
		if ( Singleton<DataManager>.Instance.gameData.ArmorLv [Armor_State] < Max_Upgrade ) {
			Btn_Upgrade.SetActive ( true );
			Btn_Upgrade_Max.SetActive ( false );
		} else {
			Btn_Upgrade.SetActive ( false );
			Btn_Upgrade_Max.SetActive ( true );
		}
	}
	
	/// <summary>
	/// Pays Price_Upgrade when gold covers it: 1000 gold and a price of 300 leave 700 and raise the
	/// slot's level by one. The save comes before SetUI, which reloads the price and buttons for
	/// the new level. Otherwise a cancel sound and not-enough notice play and nothing changes.
	/// </summary>
	private void toupgrade ()
	{
		if ( Singleton<DataManager>.Instance.gameData.gold >= Price_Upgrade ) {
			Singleton<DataManager>.Instance.gameData.gold -= Price_Upgrade;
			Singleton<DataManager>.Instance.gameData.ArmorLv [Armor_State]++;
			EF_UPGRADE_ALL [Armor_State].Play ();
			Singleton<DataManager>.Instance.SaveData ();
			SetUI ();
			// Started by name, so it depends on the coroutine keeping the name WaitMsg_Upgrade.
			StartCoroutine ( "WaitMsg_Upgrade" );
			UIEF_A_Script.instance.Make_EF_Box ( 0 );
		} else {
			EffectManager.instance.AudioPlay ( AUDIOFILE.SOUND_CANCEL );
			EffectManager.instance.MakeNotenough ( 0 );
		}
	}
	
	/// <summary>
	/// Plays the success sound and system message half a second after the upgrade.
	/// </summary>
	private IEnumerator WaitMsg_Upgrade ()
	{
		yield return new WaitForSeconds ( 0.5f );
		EffectManager.instance.AudioPlay ( 4 );
		string outstring_ = DataTableManager.Instance.GetLanguageData ( 156 );
		EffectManager.instance.SystemMessage ( outstring_, 1 );
	}
}
