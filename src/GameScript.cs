/*
 * Runs one stage's session state. On load it turns the equipped weapon, armor and costume data
 * into static combat stats and sends them to the player objects. Each frame it drives the HUD,
 * pause, game-over and clear screens from the static GameState. Gold, exp, time and per-material
 * pickups build up during play. On clear they fill the clear screen, upgrade and event bonuses are
 * added, everything is credited to the saved game data, and ranks and achievements are reported;
 * scene-change handlers restore the time scale and show a full-screen ad before loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public class GameScript : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so it is only valid once this object has woken; the static fields below are
	/// shared the same way.
	/// </summary>
	public static GameScript instance;
	
	/// <summary>
	/// Guards the game-over and clear branches of SETUI so their one-shot work runs once, even
	/// though SETUI runs every frame.
	/// </summary>
	bool gameend = false;
	
	/// <summary>
	/// Current and starting health: GETUSERDATA sets both, SETHP updates the current value, and the
	/// HUD divides one by the other.
	/// </summary>
	public static int HP;
	public static int MAX_HP;
	public static int DAMAGE;
	public static int DEFENSE;
	public static float AT_SPEED;
	public static int EF_TYPE;
	public static int MAGIC_CHANCE;
	public static float MOVE_SPEED;
	/// <summary>
	/// Gold and exp picked up this run; Awake zeroes them because static values outlive a scene
	/// reload.
	/// </summary>
	public static int GetGold = 0;
	public static int GetExp = 0;
	
	/// <summary>
	/// Seconds spent in the normal state; only SETUI case 0 adds to it, and the clear screen shows
	/// it truncated to whole seconds.
	/// </summary>
	[HideInInspector]public float FloatTime;
	
	public GameObject UI_GAME; //ingame UI obj
	public GameObject UI_PAUSE; //Pause ui obj
	public GameObject UI_CLEAR; //clear ui obj
	public GameObject UI_OVER; //game over ui obj
	public GameObject UI_JOYSTICK; //joystick obj
	public GameObject UI_CLEAR_1;
	public GameObject UI_OVER_1;
	public GameObject UI_JOYSTICK_BACK; //labeling joystick effect
	public GameObject UI_ATTACKBTN;
	
	public static int GameState; //gamestate 0->normal / 1->pause / 4->hidden / 9->gameover / 10->clear
	
	//Ingame UI label obj
	//====================================
	public UILabel Label_Hp; 
	public UILabel Label_GetGold;
	//====================================
	
	//Clear UI label obj
	//====================================
	public UILabel Label_C_StageNum;
	public UILabel Label_C_EXP;
	public UILabel Label_C_GOLD;
	public UILabel Label_C_TIME;
	public UILabel Label_C_B_EXP;
	public UILabel Label_C_B_GOLD;
	public GameObject Ob_Event;
	public UILabel Label_C_E_EXP;
	public UILabel Label_C_E_GOLD;
	public GameObject Ob_Bonus;
	public Transform GetItemPos;
	
	public GameObject UI_OB_PLAYERINFOR;
	
	public UILabel[] Label_C_GETITEM = new UILabel[10];
	public GameObject[] OB_C_GETITEM = new GameObject[10];
	public UISprite[] Sprite_C_GETITEM = new UISprite[10];
	/// <summary>
	/// Pickup count per material index 0..99; SetClear adds each entry to the saved material
	/// totals.
	/// </summary>
	public int[] GETITEM_ = new int[100];
	/// <summary>
	/// Number of distinct material types shown on the clear screen, capped at the ten display
	/// slots.
	/// </summary>
	int getitem_type_all = 0;
	int[] getitem_i_get = new int[10];
	int[] getitem_i_number = new int[10];
	/// <summary>
	/// getitem_type_all is not reset here, so this relies on the gameend guard in SETUI to run only
	/// once per scene.
	/// </summary>
	void CheckItemGet(){//얻은 아이템 도로 정리하는 함수
		
		
		
		// Scans from index 99 down, so the highest material numbers fill the slots first;
		// collection stops counting once ten non-zero entries are found.
		for(int n = 99; n >= 0; n--){
			if(getitem_type_all < 10 && GETITEM_[n] > 0){
				getitem_i_get[getitem_type_all] = n;
				getitem_i_number[getitem_type_all] = GETITEM_[n];
				getitem_type_all++;
			}
		}
		
		
		// All ten slots get a sprite and count and are hidden, then only the filled ones are shown
		// again.
		for(int n = 0; n < 10; n++){
			Sprite_C_GETITEM[n].spriteName = "m_" + getitem_i_get[n];
			Label_C_GETITEM[n].text = "" + getitem_i_number[n];
			OB_C_GETITEM[n].SetActive(false);
		}
		
		for(int n = 0; n < getitem_type_all; n++){
			OB_C_GETITEM[n].SetActive(true);
		}
		
		// Shifts the row left by 60 per shown slot: 3 types give x = 540 - 180 = 360.
		GetItemPos.localPosition = new Vector3((getitem_type_all * -60) + 540, 0, 0);
	}
	
	//====================================
	
	public GameObject NextBtn;
	
	//Game Object
	public GameObject JS_Object;
	public GameObject JS_PlayerOb; //Player object
	public GameObject JS_Player_SkillPos;
	public GameObject JS_Player_SkillEfPos;
	
	public UISprite Sprite_Auto;

	/// <summary>
	/// Shows the banner unless the ad preference is non-zero.
	/// </summary>
	private void BannerOut()
	{
		if(PlayerPrefs.GetInt("ad") == 0){
			Prime31.AdMobAndroid.hideBanner(false);
		}
	}
	private void BannerHide()
	{
		Prime31.AdMobAndroid.hideBanner(true);
	}
	
	/// <summary>
	/// Fills the clear screen and credits the run's rewards to the saved data in one pass.
	/// </summary>
	void SetClear(){
		
		
		
		BannerOut();
		
		// The next-stage button appears only while a higher stage exists, so it is hidden on the
		// last stage.
		if(Map_Manager.instance.MaxStageNumber > InGame_MapManager.instance.NowStage){
			NextBtn.SetActive(true);
		}
		else{
			NextBtn.SetActive(false);
		}
		
		Label_C_StageNum.text = "STAGE " + InGame_MapManager.instance.NowStage + " CLEAR";
		Label_C_EXP.text = "" + GetExp;
		Label_C_GOLD.text = "" + GetGold;
		Label_C_TIME.text = "" + (int)FloatTime;
		
		// Upgrade percentage bonuses use integer division: GetGold 250 with a value of 20 gives
		// 250*20/100 = 50 extra gold, and small hauls can round to 0.
		int b_gold = (GetGold * DataBaseScript.instance.DataGet_Upgrade_Data(4)) / 100; //item
		int b_exp = (GetExp * DataBaseScript.instance.DataGet_Upgrade_Data(5)) / 100; //item
		
		// The event preference picks a doubling: 1 repeats the gold haul, 2 repeats the exp haul,
		// and 0 hides the event panel. Any other value leaves both amounts at 0 and the panel as
		// it was.
		int event1 = PlayerPrefs.GetInt("EVENT1");
		int event1_gold = 0;
		int event1_exp = 0;
		
		switch(event1){
		case 0 :
			Ob_Event.SetActive(false);
			event1_gold = 0;
			event1_exp = 0;
			Label_C_E_GOLD.text = "";
			Label_C_E_EXP.text = "";
			break;
		case 1 :
			Ob_Event.SetActive(true);
			event1_gold = GetGold;
			event1_exp = 0;
			Label_C_E_GOLD.text = "+" + event1_gold;
			Label_C_E_EXP.text = "";
			break;
		case 2 :
			Ob_Event.SetActive(true);
			event1_gold = 0;
			event1_exp = GetExp;
			Label_C_E_GOLD.text = "";
			Label_C_E_EXP.text = "+" + event1_exp;
			break;
		}
		
		// Materials, exp and gold are added to the saved totals, so the values here are
		// increments, not replacements.
		for(int n = 0; n < 100; n++){
			Singleton<DataManager>.Instance.gameData.material[n] += GETITEM_[n];
		}
		
		Singleton<DataManager>.Instance.gameData.playerExp += GetExp;
		Singleton<DataManager>.Instance.gameData.playerExp += b_exp; //item
		Singleton<DataManager>.Instance.gameData.playerExp += event1_exp; //event
		
		Singleton<DataManager>.Instance.gameData.gold += GetGold;
		Singleton<DataManager>.Instance.gameData.gold += b_gold; //item
		Singleton<DataManager>.Instance.gameData.gold += event1_gold; //event
		
		// For each difficulty, the best cleared stage only ever rises, and the stage is reported
		// to that difficulty's ranking board. For the last two cases, the board index passed
		// differs from the difficulty number.
		switch(InGame_MapManager.instance.Difficult_Int){
		case 0:
			if(Singleton<DataManager>.Instance.gameData.Maxstageclear < InGame_MapManager.instance.NowStage){
				Singleton<DataManager>.Instance.gameData.Maxstageclear = InGame_MapManager.instance.NowStage;
			}
			SocialManager.instance.RankEnd(0, InGame_MapManager.instance.NowStage);
			//********소셜
			break;
		case 1:
			if(Singleton<DataManager>.Instance.gameData.Maxstageclear_normal < InGame_MapManager.instance.NowStage){
				Singleton<DataManager>.Instance.gameData.Maxstageclear_normal = InGame_MapManager.instance.NowStage;
			}
			SocialManager.instance.RankEnd(1, InGame_MapManager.instance.NowStage);
			//********소셜
			break;
		case 2:
			if(Singleton<DataManager>.Instance.gameData.Maxstageclear_hard < InGame_MapManager.instance.NowStage){
				Singleton<DataManager>.Instance.gameData.Maxstageclear_hard = InGame_MapManager.instance.NowStage;
			}
			SocialManager.instance.RankEnd(2, InGame_MapManager.instance.NowStage);
			//********소셜
			break;
		case 3:
			if(Singleton<DataManager>.Instance.gameData.Maxstageclear_hell < InGame_MapManager.instance.NowStage){
				Singleton<DataManager>.Instance.gameData.Maxstageclear_hell = InGame_MapManager.instance.NowStage;
			}
			SocialManager.instance.RankEnd(5, InGame_MapManager.instance.NowStage);
			//********소셜
			break;
		case 4:
			if(Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell < InGame_MapManager.instance.NowStage){
				Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell = InGame_MapManager.instance.NowStage;
			}
			SocialManager.instance.RankEnd(6, InGame_MapManager.instance.NowStage);
			//********소셜
			break;
		}
		
		// Persists every credit above in one save before the screen labels are filled.
		Singleton<DataManager>.Instance.SaveData();
		
		Label_C_B_EXP.text = "+" + b_exp;
		Label_C_B_GOLD.text = "+" + b_gold;
		
		// A zero bonus shows a blank label; when both are zero, the whole bonus panel is hidden.
		if(b_exp == 0){Label_C_B_EXP.text = "";}
		if(b_gold == 0){Label_C_B_GOLD.text = "";}
		if(b_gold == 0 && b_exp == 0){
			Ob_Bonus.SetActive(false);
		}
		
		// Asks the player info panel to refresh with the new exp and gold; a missing receiver is
		// ignored.
		UI_OB_PLAYERINFOR.SendMessage("SetUI_INFOR", SendMessageOptions.DontRequireReceiver);
		
		//********소셜
		int n_stage = InGame_MapManager.instance.NowStage;
		if(n_stage == 1){
			SocialManager.instance.AchieveEnd(5);
		}
		else if(n_stage == 10){
			SocialManager.instance.AchieveEnd(6);
		}
		else if(n_stage == 20){
			SocialManager.instance.AchieveEnd(7);
		}
		else if(n_stage == 30){
			SocialManager.instance.AchieveEnd(8);
		}
		else if(n_stage == 40){
			SocialManager.instance.AchieveEnd(9);
		}
		else if(n_stage == 50){
			SocialManager.instance.AchieveEnd(10);
		}
	}
	
	/// <summary>
	/// Order matters: stats are computed and sent first, then the run counters and item tally are
	/// cleared, and last the auto-play state is pushed to the controller.
	/// </summary>
	void Awake(){
		instance = this;
		FrameManager.instance.SetFrame();
		
		
		GETUSERDATA();
		
		GameState = 0;
		GetGold = 0;
		GetExp = 0;
		FloatTime = 0f;
		
		gameend = false;
		
		for(int n = 0; n < 100; n++){
			GETITEM_[n] = 0;
		}
		SetAlphago();
	}
	
	/// <summary>
	/// Derives combat stats from the first owned weapon at its level, the armor data and four
	/// costume slots, then pushes them to the controller and player objects. Costume values act as
	/// integer percentages on base stats: damage 120 with costume value 15 becomes 120 + 1800/100 =
	/// 138.
	/// </summary>
	void GETUSERDATA(){
		int weapon_n = Singleton<DataManager>.Instance.gameData.WeaponHave[0];
		int weapon_lv = Singleton<DataManager>.Instance.gameData.WeaponLv[0];
		
		float[] weapon_infor = DataBaseScript.instance.DataGet_Weapon(weapon_n, weapon_lv);
		float[] armor_infor = DataBaseScript.instance.DataGet_Armor_InforData();
		
		int[] send_custom = DataBaseScript.instance.DataGet_Custume_All(
			PlayerPrefs.GetInt("Skin"), 
			PlayerPrefs.GetInt("Skin_1"),
			PlayerPrefs.GetInt("Skin_2"),
			PlayerPrefs.GetInt("Skin_3"));
		
		// Base speed 6 is scaled by armor and costume percentages in float math: armor 10 and
		// costume 5 give 6 + 0.6 + 0.3 = 6.9.
		MOVE_SPEED = 6f + (6f * armor_infor[2] / 100) + (6f * send_custom[0] / 100);
		MAGIC_CHANCE = (int)armor_infor[3] + send_custom[3];
		
		DAMAGE = (int)weapon_infor[0];
		DAMAGE = DAMAGE + (DAMAGE * send_custom[4] / 100);
		
		AT_SPEED = weapon_infor[1];
		
		// Weapon and armor health are combined before the costume percentage is applied; MAX_HP
		// copies the final value, so the run starts at full health.
		HP = (int)weapon_infor[5] + (int)armor_infor[0];
		HP = HP + (HP * send_custom[1] / 100);
		
		DEFENSE = (int)weapon_infor[6] + (int)armor_infor[1];
		DEFENSE = DEFENSE + (DEFENSE * send_custom[2] / 100);
		
		EF_TYPE = (int)weapon_infor[4];
		MAX_HP = HP;
		
		
		// The order of this array is what GetDataAbility receives: damage, attack speed, health,
		// defense, effect type.
		float[] send_player_ability = new float[5];
		
		send_player_ability[0] = DAMAGE;
		send_player_ability[1] = AT_SPEED;
		send_player_ability[2] = HP;
		send_player_ability[3] = DEFENSE;
		send_player_ability[4] = EF_TYPE;
		
		int send_mc = DataBaseScript.instance.DataGet_Upgrade_Data(6) + MAGIC_CHANCE;
		
		// Critical values start from 50 and 10 and add costume entries 6 and 5; info_critical goes
		// to GetDataCritical and info_critical_per to GetDataCritical_Per.
		int info_critical = 50 + send_custom[6];
		int info_critical_per = 10 + send_custom[5];
		
		Debug.Log("크리티컬 확률 : " + info_critical_per);
		Debug.Log("크리티컬 데미지 : " + info_critical);
		
		JS_Object.SendMessage("GetDataCritical", info_critical, SendMessageOptions.DontRequireReceiver);
		JS_Object.SendMessage("GetDataCritical_Per", info_critical_per, SendMessageOptions.DontRequireReceiver);
		JS_Object.SendMessage("GetDataAbility", send_player_ability, SendMessageOptions.DontRequireReceiver);
		JS_Object.SendMessage("GetDataMC", send_mc, SendMessageOptions.DontRequireReceiver);
		JS_PlayerOb.SendMessage("GETSPEED", MOVE_SPEED, SendMessageOptions.DontRequireReceiver);
		
		int attack_prefab_num = DataTableManager.Instance.refWeapon[weapon_n].ITEM_SP_NUM;
		
		JS_PlayerOb.SendMessage("GetAttackPrefabNum", attack_prefab_num, SendMessageOptions.DontRequireReceiver);
		
		
		// Costume slot preferences are offset by one before they index the equipment tables.
		int armor1n = PlayerPrefs.GetInt("Skin_1")+1;
		int armor2n = PlayerPrefs.GetInt("Skin_2")+1;
		int armor3n = PlayerPrefs.GetInt("Skin_3")+1;
		
		int weapon_act_n = Singleton<DataManager>.Instance.gameData.WeaponHave[0];
		
		// Proc chances and skill indices for the combat hooks below: the weapon and helmet feed
		// the on-attack procs, and the shield and wing feed the on-hit procs.
		ap1_per = DataTableManager.Instance.refWeapon[weapon_act_n].ITEM_SP_VALUE;
		ap1_num = DataTableManager.Instance.refWeapon[weapon_act_n].ITEM_SP_NUM;
		
		ap2_per = DataTableManager.Instance.refHelmet[armor2n].SHIELD_SPVAL;
		ap2_num = DataTableManager.Instance.refHelmet[armor2n].SHIELD_SPNUM;
		
		hp1_per = DataTableManager.Instance.refShield[armor1n].SHIELD_SPVAL;
		hp1_num = DataTableManager.Instance.refShield[armor1n].SHIELD_SPNUM;
		
		hp2_per = DataTableManager.Instance.refWing[armor3n].WING_SPVAL;
		hp2_num = DataTableManager.Instance.refWing[armor3n].WING_SPNUM;
	}
	
	/// <summary>
	/// Forwards a health value to the player object; unlike SETHP, it leaves the static HP
	/// untouched.
	/// </summary>
	void GETHP(int instance_hp){
		JS_PlayerOb.SendMessage("SetHp", instance_hp, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Stores the current health that the HUD label and health bar read.
	/// </summary>
	void SETHP(int instance_hp){
		HP = instance_hp;
	}
	
	void OnGUI(){
	}
	
	/// <summary>
	/// Runs every frame from Update, and each GameState case sets which panels are visible; states
	/// not listed change nothing.
	/// </summary>
	void SETUI(){
		
		switch(GameState){
		case 0:
			UI_GAME.SetActive(true);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_JOYSTICK.SetActive(true);
			
			Label_Hp.text = HP + "/" + MAX_HP;
			Label_GetGold.text = "" + GetGold;
			
			// Time.deltaTime is scaled, so the timer also stops while timeScale is 0.
			FloatTime = FloatTime + Time.deltaTime;
			
			
			break;
		case 1:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(true);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_JOYSTICK.SetActive(false);
			
			
			break;
		case 4:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_JOYSTICK.SetActive(false);
			
			break;
		// The joystick and game-over panel are left to WaitOverUI, which shows the panel after a
		// delay.
		case 9:
			//3초뒤 뜨게
			
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(false);
			
			// One-shot: starts the delayed game-over UI, shows the banner and stops the music.
			if(gameend == false){
				StartCoroutine("WaitOverUI");
				BannerOut();
				InGameBgm.instance.OFFBGM();
				gameend = true;
			}
			
			break;
		case 10:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(true);
			UI_OVER.SetActive(false);
			UI_ATTACKBTN.SetActive(false);
			
			// CheckItemGet lays out the item row before SetClear credits the rewards, and both run
			// once per scene.
			if(gameend == false){
				InGameBgm.instance.OFFBGM();
				CheckItemGet();
				SetClear();
				gameend = true;
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Keeps the game-over panel hidden while the short game-over banner plays for 3 seconds, then
	/// shows the panel; WaitForSeconds counts scaled time.
	/// </summary>
	IEnumerator WaitOverUI(){
		
		UI_OVER.SetActive(false);
		toover();
		yield return new WaitForSeconds(3f);
		UI_OVER.SetActive(true);
	}
	
	public void toclear(){
		
		StartCoroutine("Waittoclear");
	}
	
	/// <summary>
	/// Shows the clear banner for 3 scaled seconds, independent of GameState.
	/// </summary>
	IEnumerator Waittoclear(){
		
		UI_CLEAR_1.SetActive(true);
		
		yield return new WaitForSeconds(3f);
		
		UI_CLEAR_1.SetActive(false);
	}
	
	public void toover(){
		
		StartCoroutine("Waittoover");
	}
	
	IEnumerator Waittoover(){
		
		UI_OVER_1.SetActive(true);
		
		yield return new WaitForSeconds(3f);
		
		UI_OVER_1.SetActive(false);
	}
	
	/// <summary>
	/// The UI is refreshed before input is read, so a pause toggled this frame shows from the next
	/// frame. Escape toggles only between normal and paused and does nothing on end screens.
	/// </summary>
	void Update(){
		SETUI();
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(GameState == 0){
				topause();
			}
			else if(GameState == 1){
				toresume();
			}
		}
	}
	
	/// <summary>
	/// Switches to game over; the next SETUI call does the one-shot work.
	/// </summary>
	void DEATH(){
		GameState = 9;
	}
	
	/// <summary>
	/// A zero timeScale halts every deltaTime-driven timer, including FloatTime and the cooldown
	/// counters.
	/// </summary>
	void topause(){
		
		BannerOut();
		
		GameState = 1;
		Time.timeScale = 0f;
	}
	
	/// <summary>
	/// Restores time first so the normal state resumes at full speed, then hides the banner.
	/// </summary>
	void toresume(){
		Time.timeScale = 1f;
		GameState = 0;
		BannerHide();
	}
	
	/// <summary>
	/// Each scene change sets timeScale back to 1 first, because the time scale carries across
	/// scene loads and a load from the pause screen would stay frozen.
	/// </summary>
	void torestart(){
		Time.timeScale = 1f;
		//광고
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		
		Application.LoadLevel("8_Loading_togame");
	}
	
	void toweapon() {
		Time.timeScale = 1f;
		//광고
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		
		// Resets the bgm preference and reapplies it before leaving for the weapon scene.
		PlayerPrefs.SetInt("bgm", 0);
		BGM_MANAGER.instance.SetBgm();
		
		Application.LoadLevel("5_Weapon");
	}
	
	void toexit(){
		Time.timeScale = 1f;
		//광고
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		
		Application.LoadLevel("9_Loading_tolobby");
	}
	
	void tonext(){
		Time.timeScale = 1f;
		//광고
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		
		// Advances the stored stage so the reloaded game scene starts the next one.
		int stagenn = PlayerPrefs.GetInt("STAGE");
		PlayerPrefs.SetInt("STAGE", stagenn + 1);
		
		Application.LoadLevel("8_Loading_togame");
	}
	
	/// <summary>
	/// Toggles the stored auto-play flag between 0 and 1 and reapplies it.
	/// </summary>
	void Button_Autoplay(){
		
		if(PlayerPrefs.GetInt("AUTOPLAY") == 0){
			PlayerPrefs.SetInt("AUTOPLAY", 1);
		}
		else{
			PlayerPrefs.SetInt("AUTOPLAY", 0);
		}
		SetAlphago();
		
	}
	
	/// <summary>
	/// The button turns green when auto-play is 1 and white when it is 0; other stored values keep
	/// the colour but are still forwarded.
	/// </summary>
	void SetAlphago(){
		int data = PlayerPrefs.GetInt("AUTOPLAY");
		
		switch(data){
		case 0:
			Sprite_Auto.color = Color.white;
			break;
		case 1:
			Sprite_Auto.color = Color.green;
			break;
		}
		
		toalphago(data);
	}
	
	void toalphago(int a_num){
		JS_Object.SendMessage("GOALPHAGO", a_num, SendMessageOptions.DontRequireReceiver);
	}
	
	///////////////////////////////////////////Ranking
	
	void torank(){
		SocialManager.instance.ShowRanking(PlayerPrefs.GetInt("DIFFICULT"));
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
	}
	
	/// <summary>
	/// Credits the base materials, exp and gold once more, without upgrade or event bonuses, and
	/// saves; after SetClear this doubles the base haul.
	/// </summary>
	public void GET2XREWARD(){
		
		for(int n = 0; n < 100; n++){
			Singleton<DataManager>.Instance.gameData.material[n] += GETITEM_[n];
		}
		
		Singleton<DataManager>.Instance.gameData.playerExp += GetExp;
		Singleton<DataManager>.Instance.gameData.gold += GetGold;
		Singleton<DataManager>.Instance.SaveData();
		EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_SYSTEM);
	}
	
	/////////////////////////////////////////////////////
	
	int hp1_per, hp1_num;
	/// <summary>
	/// Proc chance and skill index pairs filled by GETUSERDATA; an index of 0 disables that proc.
	/// </summary>
	int hp2_per, hp2_num;
	
	int ap1_per, ap1_num;
	int ap2_per, ap2_num;
	
	/// <summary>
	/// Each on-hit proc rolls 0..99 on its own and fires when the roll is at most its chance, so a
	/// chance of 25 covers 26 of 100 rolls and both procs can fire on one hit. Only the index is
	/// checked, so a chance of 0 still fires on a roll of 0.
	/// </summary>
	public void hittedPlayer(){ //플레이어가 맞을때
		if(hp1_num != 0){
			int ran = Random.Range(0, 100);
			if(ran <= hp1_per){
				Instantiate(InGame_ItemManager.instance.SkillObject_Hitted[hp1_num],
					JS_PlayerOb.transform.position,
					JS_PlayerOb.transform.rotation
				);
				
				Instantiate(IngameEffectManager.instance.OB_EF[7],
					JS_Player_SkillEfPos.transform.position,
					transform.rotation);
			}
		}
		
		if(hp2_num != 0){
			//hp2실행
			int ran = Random.Range(0, 100);
			if(ran <= hp2_per){
				Instantiate(InGame_ItemManager.instance.SkillObject_Hitted[hp2_num],
					JS_PlayerOb.transform.position,
					JS_PlayerOb.transform.rotation
				);
				
				Instantiate(IngameEffectManager.instance.OB_EF[7],
					JS_Player_SkillEfPos.transform.position,
					transform.rotation);
			}
		}
	}
	
	/// <summary>
	/// Uses the same rolls as hittedPlayer, but each proc also needs a non-zero chance, and the
	/// skill spawns at the skill position rather than on the player.
	/// </summary>
	public void AttackedPlayer(){ //플레이어가 때릴때
		
		if(ap1_num != 0 && ap1_per != 0){
			int ran = Random.Range(0, 100);
			if(ran <= ap1_per){
				Instantiate(InGame_ItemManager.instance.SkillObject_Attacked[ap1_num],
					JS_Player_SkillPos.transform.position,
					JS_Player_SkillPos.transform.rotation
				);
				
				Instantiate(IngameEffectManager.instance.OB_EF[8],
					JS_Player_SkillEfPos.transform.position,
					transform.rotation);
			}
		}
		
		if(ap2_num != 0 && ap2_per != 0){
			//ap2실행
			int ran = Random.Range(0, 100);
			if(ran <= ap2_per){
				Instantiate(InGame_ItemManager.instance.SkillObject_Attacked[ap2_num],
					JS_Player_SkillPos.transform.position,
					JS_Player_SkillPos.transform.rotation
				);
				
				Instantiate(IngameEffectManager.instance.OB_EF[8],
					JS_Player_SkillEfPos.transform.position,
					transform.rotation);
			}
		}
	}
	
}
