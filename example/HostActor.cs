// Stand-in for the characters and widgets that are absent from the game's files (the player's
// controller, an enemy, a star row): it records each message the game sends them, and an enemy can
// die as the host commands, telling the map manager that gave it its level.
using System.Collections.Generic;
using UnityEngine;

public class HostActor : MonoBehaviour
{
	public Dictionary<string, object> Got;
	GameObject map;

	void Awake() { Got = new Dictionary<string, object>(); }
	void Note(string message, object value) { Got[message] = value; }

	void GIVELV(int lv) { Note("GIVELV", lv); }
	void GIVEOB_(GameObject ob) { map = ob; }
	void SetStar(int n) { Note("SetStar", n); }
	void GetDataCritical(int n) { Note("GetDataCritical", n); }
	void GetDataCritical_Per(int n) { Note("GetDataCritical_Per", n); }
	void GetDataAbility(float[] ability) { Note("GetDataAbility", ability); }
	void GetDataMC(int n) { Note("GetDataMC", n); }
	void GETSPEED(float speed) { Note("GETSPEED", speed); }
	void GetAttackPrefabNum(int n) { Note("GetAttackPrefabNum", n); }
	void SetHp(int hp) { Note("SetHp", hp); }
	void PotionEat(int heal) { Note("PotionEat", heal); }
	void GOALPHAGO(int on) { Note("GOALPHAGO", on); }
	void RollingDash() { Note("RollingDash", true); }
	void Skill_custom() { Note("Skill_custom", true); }

	/// <summary>The enemy's death as its own script would report it.</summary>
	public void Die()
	{
		map.SendMessage("KillMon");
		Destroy(gameObject);
	}
}
