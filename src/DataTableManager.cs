/*
 * Loads the game's balance numbers and texts from a JSON text asset into typed row classes, then
 * hands the keyed tables out through fields that other code indexes directly. The constructor
 * reads Resources/GameTable, deserializes all of it into TableData with JsonFx, and copies six of
 * its dictionaries into refWeapon through refCraft. Each ref field and its table field then hold
 * the same dictionary object. DataBaseScript reads the settings through table and the rows through
 * the ref fields.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// The game's numbers and texts, read once from Resources/GameTable on first use. The ref
/// tables are keyed by row id: weapons by weapon id, costumes by shop index + 1, crafts by
/// tab * 100 + slot.
/// </summary>
public class DataTableManager : Singleton<DataTableManager>
{
	[System.Serializable]
	public class WeaponData
	{
		public string ITEM_NAME;
		public int ITME_TYPE;
		public int ITEM_RARITY;
		public int ITEM_LVLIMIT;
		public int ITEM_DAMAGE;
		public float ITEM_ATSPEED;
		public int ITEM_DPS;
		public float ITEM_ATTACK_RANGE;
		public int ITEM_SP_NUM;
		public int ITEM_SP_VALUE;
		public int ITEM_PRICE;
	}

	//shields and helmets
	[System.Serializable]
	public class ShieldData
	{
		public string SHIELD_NAME;
		public int SHIELD_SPNUM;
		public int SHIELD_SPVAL;
		public int SHIELD_BUYTYPE;
		public int SHIELD_PRICE;
		/// <summary>
		/// Custume_Abil reads entries 0 to 2, so each row needs at least three; helmet rows reuse
		/// this class with their own meaning for each entry.
		/// </summary>
		public int[] SHIELD_AB;
	}

	[System.Serializable]
	public class WingData
	{
		public string WING_NAME;
		public int WING_SPNUM;
		public int WING_SPVAL;
		public int WING_BUYTYPE;
		public int WING_PRICE;
		public int[] WING_AB;
	}

	[System.Serializable]
	public class SkinData
	{
		public string SKIN_NAME;
		public string SKIN_ETC;
		public int SKIN_BUYTYPE;
		public int SKIN_PRICE;
		public int SKIN_AB;
	}

	[System.Serializable]
	public class CraftData
	{
		public int C_GETITEMNUM;
		public int C_M1;
		public int C_M2;
		public int C_M3;
		public int C_M1_N;
		public int C_M2_N;
		public int C_M3_N;
	}

	//one armor slot: upgrade price of level 0, and what each level adds
	[System.Serializable]
	public class ArmorData
	{
		public string NAME;
		public int PRICE;
		public float HP;
		public float DEF;
		public float SPEED;
		public float MAGIC;
	}

	[System.Serializable]
	public class AdvanceMatData
	{
		public int mat1;
		public int mat2;
		public int mat1_num;
		public int mat2_num;
	}

	[System.Serializable]
	public class TableData
	{
		public Dictionary<int, WeaponData> Weapon;
		public Dictionary<int, ShieldData> Shield;
		public Dictionary<int, ShieldData> Helmet;
		public Dictionary<int, WingData> Wing;
		public Dictionary<int, SkinData> Skin;
		public Dictionary<int, CraftData> Craft;
		public Dictionary<int, string> Language;
		public string[] WeaponSkill;
		public string[] ArmorSkill;
		public string[] MapName;
		public ArmorData[] Armor;
		public Dictionary<int, AdvanceMatData> AdvanceMat;
		public int[] Upgrade;
		/// <summary>
		/// Indexed by rarity and multiplied by level + 1, so a 200 entry at level 2 costs 600 gold.
		/// </summary>
		public int[] WeaponUpgrade_Price;
		/// <summary>
		/// Indexed by current level and compared with Random.Range(0, 100), which gives 0 to 99, so
		/// 100 always succeeds and 0 never does.
		/// </summary>
		public int[] WeaponUpgrade_Chance;
		public int[] Break_SilverKey;
		public int[] Break_GoldKey;
		public int Weapon_LvDamagePer;
		public int Player_BaseHp;
		public int Player_BaseDefense;
		public int Custume_UpgradePer;
		public int Custume_UpgradeKey;
		/// <summary>
		/// Host turns this into (MaxStageNumber + 9) / 10 castles, so 25 stages make 3.
		/// </summary>
		public int MaxStageNumber;
		public int Equipment_UpgradeMaxLv;
		public int Shield_UpgradeMaxLv;
		public int Helmet_UpgradeMaxLv;
		public int Wing_UpgradeMaxLv;
	}

	public TableData table;
	public Dictionary<int, WeaponData> refWeapon;
	public Dictionary<int, ShieldData> refShield;
	public Dictionary<int, ShieldData> refHelmet;
	public Dictionary<int, WingData> refWing;
	public Dictionary<int, SkinData> refSkin;
	public Dictionary<int, CraftData> refCraft;

	public DataTableManager()
	{
		// The as cast gives null if the asset is not a TextAsset, and the next line then throws.
		TextAsset tabletext = Resources.Load("GameTable") as TextAsset;
		table = JsonReader.Deserialize<TableData>(tabletext.text);
		refWeapon = table.Weapon;
		refShield = table.Shield;
		refHelmet = table.Helmet;
		refWing = table.Wing;
		refSkin = table.Skin;
		refCraft = table.Craft;
	}

	public string GetLanguageData(int num)
	{
		// The Dictionary indexer throws KeyNotFoundException for an id with no row.
		return table.Language[num];
	}
}
