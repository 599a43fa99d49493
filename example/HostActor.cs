// Stand-in for the characters and widgets that are absent from the game's files (the player's
// controller, an enemy, a star row): it logs each message the game sends them, with the object's
// path as `show` prints it and the value, and an enemy can drop an item and die as the host
// commands, telling the map manager that gave it its level.
using UnityEngine;

public class HostActor : MonoBehaviour
{
	GameObject map;

	void Note(string message, object value = null) =>
		Debug.Log(Host.Path(transform) + " " + message + (value is float[] a ? " " + string.Join(" ", a) : value == null ? "" : " " + value));

	void GIVELV(int lv) { Note("GIVELV", lv); }
	void GIVEOB_(GameObject ob) { map = ob; Note("GIVEOB_", ob.name); }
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
	void RollingDash() { Note("RollingDash"); }
	void Skill_custom() { Note("Skill_custom"); }

	/// <summary>The enemy's drop where it stands, as its own script would send it.</summary>
	public void Drop(int item)
	{
		var p = transform.position;
		map.SendMessage("OutItemMake", new float[] { p.x, p.y, p.z, item });
	}

	/// <summary>The enemy's death as its own script would report it.</summary>
	public void Die()
	{
		map.SendMessage("KillMon");
		Destroy(gameObject);
	}
}
