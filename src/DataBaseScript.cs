using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Works out prices, stats and texts from the data table and the save. Costume calls take the
/// shop index n, whose table row is n + 1.
/// </summary>
public class DataBaseScript : MonoBehaviour
{
	public static DataBaseScript instance;

	public int Equipment_UpgradeMaxLv;
	public int Shield_UpgradeMaxLv;
	public int Helmet_UpgradeMaxLv;
	public int Wing_UpgradeMaxLv;

	DataTableManager.TableData table;

	void Awake()
	{
		instance = this;
		table = DataTableManager.Instance.table;
		Equipment_UpgradeMaxLv = table.Equipment_UpgradeMaxLv;
		Shield_UpgradeMaxLv = table.Shield_UpgradeMaxLv;
		Helmet_UpgradeMaxLv = table.Helmet_UpgradeMaxLv;
		Wing_UpgradeMaxLv = table.Wing_UpgradeMaxLv;
	}

	//--------------------------------------------------- weapon

	/// <summary>
	/// [0] damage at lv (each level adds Weapon_LvDamagePer % of the base), [1] attack speed,
	/// [4] effect type (the attack range), [5] base HP, [6] base defense.
	/// </summary>
	public float[] DataGet_Weapon(int weaponnum, int lv)
	{
		DataTableManager.WeaponData weapon = DataTableManager.Instance.refWeapon[weaponnum];
		float[] data = new float[7];
		data[0] = weapon.ITEM_DAMAGE + (weapon.ITEM_DAMAGE * lv * table.Weapon_LvDamagePer / 100f);
		data[1] = weapon.ITEM_ATSPEED;
		data[4] = (int)weapon.ITEM_ATTACK_RANGE;
		data[5] = table.Player_BaseHp;
		data[6] = table.Player_BaseDefense;
		return data;
	}

	//gold price of the next level
	public int DataGet_WeaponUpgrade(int weaponnum, int lv)
	{
		int rare = DataTableManager.Instance.refWeapon[weaponnum].ITEM_RARITY;
		return table.WeaponUpgrade_Price[rare] * (lv + 1);
	}

	//1 when the upgrade roll succeeds, else 0
	public int WeaponUpgrade_(int weaponnum, int lv)
	{
		if (Random.Range(0, 100) < table.WeaponUpgrade_Chance[lv])
		{
			return 1;
		}
		return 0;
	}

	//a random weapon id of that rarity, among ids up to maxnum
	public int WeaponDraw(int rare, int maxnum)
	{
		List<int> weapons = new List<int>();
		foreach (KeyValuePair<int, DataTableManager.WeaponData> weapon in DataTableManager.Instance.refWeapon)
		{
			if (weapon.Value.ITEM_RARITY == rare && weapon.Key <= maxnum)
			{
				weapons.Add(weapon.Key);
			}
		}
		return weapons[Random.Range(0, weapons.Count)];
	}

	//{silver keys, gold keys} for breaking a weapon of that rarity
	public int[] DataGet_Key_Break(int rare)
	{
		return new int[] { table.Break_SilverKey[rare], table.Break_GoldKey[rare] };
	}

	//--------------------------------------------------- texts

	public string DataGet_Text_WeaponSkill(int sp)
	{
		return table.WeaponSkill[sp];
	}

	public string DataGet_Text_ArmorSkill(int sp)
	{
		return table.ArmorSkill[sp];
	}

	public string DataGet_Text_MapName(int num)
	{
		return table.MapName[num];
	}

	//--------------------------------------------------- armor

	/// <summary>
	/// {upgrade price, HP, defense, speed %, magic %} of one of the 8 slots at level lv.
	/// </summary>
	public float[] DataGet_Armor(int slot, int lv)
	{
		DataTableManager.ArmorData armor = table.Armor[slot];
		float[] data = new float[5];
		data[0] = armor.PRICE * (lv + 1);
		data[1] = armor.HP * lv;
		data[2] = armor.DEF * lv;
		data[3] = armor.SPEED * lv;
		data[4] = armor.MAGIC * lv;
		return data;
	}

	//{HP, defense, speed %, magic %} of the 8 slots at their saved levels
	public float[] DataGet_Armor_InforData()
	{
		float[] data = new float[4];
		for (int i = 0; i < 8; i++)
		{
			float[] armor = DataGet_Armor(i, Singleton<DataManager>.Instance.gameData.ArmorLv[i]);
			for (int n = 0; n < 4; n++)
			{
				data[n] += armor[n + 1];
			}
		}
		return data;
	}

	public string DataGet_Armor_Name(int slot)
	{
		return table.Armor[slot].NAME;
	}

	//--------------------------------------------------- costumes

	//each level adds Custume_UpgradePer % of the base values
	int[] Custume_Abil(int[] ab, int lv)
	{
		int[] data = new int[3];
		for (int i = 0; i < 3; i++)
		{
			data[i] = ab[i] + (ab[i] * lv * table.Custume_UpgradePer / 100);
		}
		return data;
	}

	//{HP %, defense %, magic chance}
	public int[] DataGet_Shd_Abil(int num)
	{
		return Custume_Abil(DataTableManager.Instance.refShield[num + 1].SHIELD_AB, Singleton<DataManager>.Instance.gameData.ShieldLv[num]);
	}

	//{damage %, critical chance, critical damage}
	public int[] DataGet_Helmet_Abil(int num)
	{
		return Custume_Abil(DataTableManager.Instance.refHelmet[num + 1].SHIELD_AB, Singleton<DataManager>.Instance.gameData.HelmetLv[num]);
	}

	//{move speed %, HP %, critical chance}
	public int[] DataGet_Wing_Abil(int num)
	{
		return Custume_Abil(DataTableManager.Instance.refWing[num + 1].WING_AB, Singleton<DataManager>.Instance.gameData.WingLv[num]);
	}

	//{damage %}
	public int[] DataGet_Skin_Abil(int num)
	{
		return new int[] { DataTableManager.Instance.refSkin[num + 1].SKIN_AB };
	}

	//gold keys
	public int DataGet_ShdPrice(int num)
	{
		return DataTableManager.Instance.refShield[num + 1].SHIELD_PRICE;
	}

	public int DataGet_HelmetPrice(int num)
	{
		return DataTableManager.Instance.refHelmet[num + 1].SHIELD_PRICE;
	}

	public int DataGet_WingPrice(int num)
	{
		return DataTableManager.Instance.refWing[num + 1].WING_PRICE;
	}

	//silver keys for the next level
	public int DataGet_Shd_Upgrade_Price(int num)
	{
		return table.Custume_UpgradeKey * (Singleton<DataManager>.Instance.gameData.ShieldLv[num] + 1);
	}

	public int DataGet_Helmet_Upgrade_Price(int num)
	{
		return table.Custume_UpgradeKey * (Singleton<DataManager>.Instance.gameData.HelmetLv[num] + 1);
	}

	public int DataGet_Wing_Upgrade_Price(int num)
	{
		return table.Custume_UpgradeKey * (Singleton<DataManager>.Instance.gameData.WingLv[num] + 1);
	}

	//gems
	public int DataGet_SkinPrice(int num)
	{
		return DataTableManager.Instance.refSkin[num + 1].SKIN_PRICE;
	}

	/// <summary>
	/// {move speed %, HP %, defense %, magic chance, damage %, critical chance, critical damage}
	/// of the four worn costumes.
	/// </summary>
	public int[] DataGet_Custume_All(int skin, int shield, int helmet, int wing)
	{
		int[] skin_ = DataGet_Skin_Abil(skin);
		int[] shd_ = DataGet_Shd_Abil(shield);
		int[] hel_ = DataGet_Helmet_Abil(helmet);
		int[] wing_ = DataGet_Wing_Abil(wing);
		int[] data = new int[7];
		data[0] = wing_[0];
		data[1] = shd_[0] + wing_[1];
		data[2] = shd_[1];
		data[3] = shd_[2];
		data[4] = skin_[0] + hel_[0];
		data[5] = hel_[1] + wing_[2];
		data[6] = hel_[2];
		return data;
	}

	//--------------------------------------------------- upgrades

	//3 potion heal %, 4 gold bonus %, 5 exp bonus %, 6 magic chance
	public int DataGet_Upgrade_Data(int num)
	{
		return table.Upgrade[num];
	}
}
