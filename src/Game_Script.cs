/*
 * Drives the in-game cooldown HUD and the player's active abilities: three skills, a potion and a
 * roll. Each frame, Update first advances every cooldown timer toward its limit, then redraws the
 * health bar, fill sprites and countdown labels from those timers. The skill, potion and roll
 * handlers act only once their timer has reached its limit; they then reset it to 0 and notify the
 * player. Slots 0 to 2 are skills, slot 3 is the potion, and label 4 belongs to the roll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public class Game_Script : MonoBehaviour {

	public UISlider BAR_HP;
	public UISprite BAR_ROLL;
	public UILabel[] Label_Coldtime;
	
	public UILabel Label_PotionNum;
	
	/// <summary>
	/// Time elapsed since the last roll; the roll is ready once this reaches Float_Rolling.
	/// </summary>
	float Float_Rolling_stream;
	public float Float_Rolling;
	
	/// <summary>
	/// Per skill slot, the delay between pressing a skill and spawning its prefab.
	/// </summary>
	float[] Float_Skill_DelayTime = new float[3];
	
	public int[] SkillNum = new int[3];
	public int[] SkillType = new int[3];
	
	/// <summary>
	/// Elapsed and total cooldown per slot; a slot is ready when elapsed reaches total.
	/// </summary>
	public float[] Float_Skill_Stream;
	public float[] Float_Skill;
	
	//coldtime 123
	public UISprite[] Sprite_Bar_Skill;
	
	public GameObject PlayerObPos;
	public GameObject PlayerOb;
	public Transform Pos_SkillEf;
	
	
	// Use this for initialization
	void Start () {
		
		// All timers start at 0, so every ability begins on full cooldown.
		Float_Rolling_stream = 0f;
		Float_Skill_Stream[0] = 0f;
		Float_Skill_Stream[1] = 0f;
		Float_Skill_Stream[2] = 0f;
		Float_Skill_Stream[3] = 0f;
		
		// A one-second potion cooldown, set here because GetSkillData sets only the three skills.
		Float_Skill[3] = 1f;
		
		GetSkillData();
		
	}
	
	/// <summary>
	/// Empty skill slots (0) default to skills 1, 2 and 3, and these defaults are written back into
	/// the game data.
	/// </summary>
	void GetSkillData(){
		
		Float_Rolling = 1f;
		
		if(Singleton<DataManager>.Instance.gameData.SkillEquip[0] == 0){
			Singleton<DataManager>.Instance.gameData.SkillEquip[0] = 1;
		}
		if(Singleton<DataManager>.Instance.gameData.SkillEquip[1] == 0){
			Singleton<DataManager>.Instance.gameData.SkillEquip[1] = 2;
		}
		if(Singleton<DataManager>.Instance.gameData.SkillEquip[2] == 0){
			Singleton<DataManager>.Instance.gameData.SkillEquip[2] = 3;
		}
		
		SkillNum[0] = Singleton<DataManager>.Instance.gameData.SkillEquip[0];
		SkillNum[1] = Singleton<DataManager>.Instance.gameData.SkillEquip[1];
		SkillNum[2] = Singleton<DataManager>.Instance.gameData.SkillEquip[2];
		
		SkillType[0] = 0;
		SkillType[1] = 0;
		SkillType[2] = 0;
		
		Float_Skill[0] = 7.5f;
		Float_Skill[1] = 10f;
		Float_Skill[2] = 9f;
		
		Float_Skill_DelayTime[0] = 0.01f;
		Float_Skill_DelayTime[1] = 0.01f;
		Float_Skill_DelayTime[2] = 0.2f;
	}
	
	
	void SETUI(){
		
		
		// The cast before dividing avoids integer division: 45 of 60 health gives 0.75.
		float ui_hp = (float)GameScript.HP / GameScript.MAX_HP;
		BAR_HP.value = ui_hp;
		
		float ui_rolling = Float_Rolling_stream / Float_Rolling;
		// Whole seconds remaining, truncated: 10 - 2.3 = 7.7 shows 7, and with under one second
		// left the label is hidden.
		int ui_roll_cold = (int)(Float_Rolling - Float_Rolling_stream);
		
		Label_PotionNum.text = "" + Singleton<DataManager>.Instance.gameData.PotionHave;
		
		BAR_ROLL.fillAmount = ui_rolling;
		
		
		if(ui_roll_cold == 0){
			Label_Coldtime[4].text = "";
			Label_Coldtime[4].gameObject.SetActive(false);
		}
		else{
			Label_Coldtime[4].text = "" + ui_roll_cold;
			Label_Coldtime[4].gameObject.SetActive(true);
		}
		
		
		for(int n = 0; n < 4; n++){
			float ui_skill = Float_Skill_Stream[n] / Float_Skill[n];
			int ui_skill_cold = (int)(Float_Skill[n] - Float_Skill_Stream[n]);
			Sprite_Bar_Skill[n].fillAmount = ui_skill;
			
			if(ui_skill_cold == 0){
				Label_Coldtime[n].text = "";
				Label_Coldtime[n].gameObject.SetActive(false);
			}
			else{
				Label_Coldtime[n].text = "" + ui_skill_cold;
				Label_Coldtime[n].gameObject.SetActive(true);
			}
			
		}
	}
	
	void StreamSkillColdtime(){
		
		// Counts up by scaled frame time and clamps at the limit, so elapsed never stays above
		// total.
		if(Float_Rolling > Float_Rolling_stream){
			Float_Rolling_stream = Float_Rolling_stream + Time.deltaTime;
		}
		else{
			Float_Rolling_stream = Float_Rolling;
		}
		
		
		for(int n = 0; n < 4; n++){
			if(Float_Skill[n] > Float_Skill_Stream[n]){
				Float_Skill_Stream[n] = Float_Skill_Stream[n] + Time.deltaTime;
			}
			else{
				Float_Skill_Stream[n] = Float_Skill[n];
			}
		}
	}
	
	void Update () {
		
		StreamSkillColdtime();
		
		SETUI();
	}
	
	/// <summary>
	/// Rolls only if a Player-tagged object exists and the roll timer is full, then restarts the
	/// timer.
	/// </summary>
	void Roll(){ //구르기
		
		if(GameObject.FindWithTag("Player") != null){
			
			if(Float_Rolling <= Float_Rolling_stream){
				
				GameObject.FindWithTag("Player").SendMessage("RollingDash");
				Float_Rolling_stream = 0;
				
			}
		}
	}
	
	/// <summary>
	/// Shared skill pattern: ready check, player notification, timer reset and cast effect, then a
	/// delayed spawn of the equipped skill prefab at the player position.
	/// </summary>
	void Skill_1(){
		
		
		if(GameObject.FindWithTag("Player") != null){
			if(Float_Skill[0] <= Float_Skill_Stream[0]){
				GameObject.FindWithTag("Player").SendMessage("Skill_custom");
				Float_Skill_Stream[0] = 0;
				
				Instantiate(IngameEffectManager.instance.OB_EF[4],
					Pos_SkillEf.position,
					transform.rotation);
				
				StartCoroutine("WaitSkill_1");
			}
		}
	}
	
	IEnumerator WaitSkill_1(){ //여기 스킬을 넣으시면 됩니다.
		
		yield return new WaitForSeconds(Float_Skill_DelayTime[0]);
		
		Instantiate(InGame_ItemManager.instance.SkillObject[SkillNum[0]],
			PlayerObPos.transform.position,
			PlayerObPos.transform.rotation
		);
		
	}
	
	/// <summary>
	/// Slows time to half for 0.2 scaled seconds, about 0.1 real seconds, then restores normal
	/// speed.
	/// </summary>
	IEnumerator WaitSkill_1_Timescale(){
		
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds(0.2f);
		
		Time.timeScale = 1f;
	}
	
	
	void Skill_2(){
		
		
		if(GameObject.FindWithTag("Player") != null){
			if(Float_Skill[1] <= Float_Skill_Stream[1]){
				GameObject.FindWithTag("Player").SendMessage("Skill_custom");
				Float_Skill_Stream[1] = 0;
				
				Instantiate(IngameEffectManager.instance.OB_EF[4],
					Pos_SkillEf.position,
					transform.rotation);
				
				StartCoroutine("WaitSkill_2");
			}
		}
	}
	
	IEnumerator WaitSkill_2(){ //여기 스킬을 넣으시면 됩니다.
		yield return new WaitForSeconds(Float_Skill_DelayTime[1]);
		
		Instantiate(InGame_ItemManager.instance.SkillObject[SkillNum[1]],
			PlayerObPos.transform.position,
			PlayerObPos.transform.rotation
		);
	}
	
	void Skill_3(){
		
		
		if(GameObject.FindWithTag("Player") != null){
			if(Float_Skill[2] <= Float_Skill_Stream[2]){
				GameObject.FindWithTag("Player").SendMessage("Skill_custom");
				Float_Skill_Stream[2] = 0;
				Instantiate(IngameEffectManager.instance.OB_EF[4],
					Pos_SkillEf.position,
					transform.rotation);
				
				StartCoroutine("WaitSkill_3");
			}
		}
	}
	
	IEnumerator WaitSkill_3(){ //여기 스킬을 넣으시면 됩니다.
		yield return new WaitForSeconds(Float_Skill_DelayTime[2]);
		
		Instantiate(InGame_ItemManager.instance.SkillObject[SkillNum[2]],
			PlayerObPos.transform.position,
			PlayerObPos.transform.rotation
		);
	}
	
	/// <summary>
	/// Heals a percentage of max health taken from an upgrade value: 200 max health at 30 heals 60.
	/// It needs the potion cooldown ready and a potion in stock, then uses one potion and restarts
	/// the one-second cooldown.
	/// </summary>
	void Potion(){
		
		if(GameObject.FindWithTag("Player") != null){
			if(Float_Skill[3] <= Float_Skill_Stream[3]){

				if(Singleton<DataManager>.Instance.gameData.PotionHave > 0){
					
					int item_per = DataBaseScript.instance.DataGet_Upgrade_Data(3);
					
					int potion_per = (GameScript.MAX_HP * item_per) / 100;
					
					Instantiate(IngameEffectManager.instance.OB_EF[1],
						PlayerObPos.transform.position,
						transform.rotation);
					
					PlayerOb.SendMessage("PotionEat", potion_per, SendMessageOptions.DontRequireReceiver);
					
					Singleton<DataManager>.Instance.gameData.PotionHave--;
					
					Float_Skill_Stream[3] = 0;
					
					IngameEffectManager.instance.PlayAudioEffect(7);
				}
			}
		}
		
	}
	
	
}
