/*
 * Drives the menu scenes through the host's text commands (click, send, escape, reward, tapjoy,
 * gui, wait) and then checks the save, the prefs, labels, active objects, the last sound and the
 * plugin stubs. A typical setup writes save fields, calls Keep, then enters a scene with Host.Go,
 * so the scene finds the prepared data when it loads. Many checks follow DataManager.LoadData, so
 * they read the save as it stands once loaded again. Random upgrade outcomes are pinned by
 * searching for a seed, and timed effects are advanced with Engine.Run or the wait command.
 */
using System;
using System.Linq;
using IgaworksUnityAOS;
using Prime31;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Helpers of the menu screens' tests: the save kept, the data, a named object's script, the last menu sound.</summary>
public abstract class ScreenPlay : Play
{
	/// <summary>
	/// Setups call this between writing save fields and Host.Go, so the scene being loaded finds
	/// those fields.
	/// </summary>
	protected static void Keep() => Singleton<DataManager>.Instance.SaveData();
	protected static DataBaseScript Db => DataBaseScript.instance;
	protected static string Lang(int n) => Table.GetLanguageData(n);
	protected static T At<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	/// <summary>The EffectManager clip number of the last menu sound, -1 when none played.</summary>
	protected static int Sound => Array.IndexOf(EffectManager.instance.SFX, EffectManager.instance.GetComponent<AudioSource>().OneShots.LastOrDefault());
	/// <summary>
	/// The preview character of the Equipment scene; the costume tests read its Custume_Set_Player
	/// and Skin_Set_Player to see what is being tried on.
	/// </summary>
	protected static GameObject Model => GameObject.Find("Player_Model");
}

// ------------------------------------------------------------------ stage select

public class StageSelectTests : ScreenPlay
{
	[Fact]
	public void AStagePickSavesStageDifficultyAndModeThenLoads()
	{
		// MODE starts at 1 so that the check below shows a stage pick resets it to 0.
		PlayerPrefs.SetInt("MODE", 1);
		Host.Go("StageSelect");
		// Difficulty 2 is chosen before the click, and the pick saves that value as DIFFICULT.
		Do("send SelectMap_New SelectDifficult 2", "click BTN_STAGE_N1");
		Assert.Equal("8_Loading_togame", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("STAGE"));
		Assert.Equal(2, PlayerPrefs.GetInt("DIFFICULT"));
		Assert.Equal(0, PlayerPrefs.GetInt("MODE"));
	}

	/// <summary>
	/// Castle buttons are named BTN_MS_Castle plus a zero-based index, so Castle(1) is the second
	/// castle.
	/// </summary>
	static BTN_MS_Castle Castle(int n) => At<BTN_MS_Castle>("BTN_MS_Castle" + n);
	/// <summary>
	/// Reads the star count from the log line that the castle's StarOb writes when SetStar is
	/// called on it.
	/// </summary>
	static string Stars(int n) => Logged("SelectMap_New/UI_CASTLE/BTN_MS_Castle" + n + "/StarOb SetStar");

	[Fact]
	public void CastlesUnlockByTheBestStageOfTheDifficultyWithStarsBossClearAndPortal()
	{
		// Best clears per difficulty: 12 for the first, 5 for normal and 40 for hard; the
		// SelectDifficult calls below switch which one the castles read.
		Save.Maxstageclear = 12;
		Save.Maxstageclear_normal = 5;
		Save.Maxstageclear_hard = 40;
		Keep();
		PlayerPrefs.SetInt("STAGE", 13);
		Host.Go("StageSelect");
		// With the first difficulty's best clear at 12, the first castle shows three stars and a
		// clear mark, the second is the open one with one star, its boss and the portal, and the
		// third is locked with no stars.
		Assert.Equal("3", Stars(0));
		Assert.True(Castle(0).OB_CLEAR.activeSelf);
		Assert.False(Castle(0).OB_BOSS.activeSelf);
		Assert.Equal("1", Stars(1));
		Assert.True(Castle(1).OB_BOSS.activeSelf);
		Assert.True(Castle(1).OB_PORTAL.activeSelf);
		Assert.False(Castle(0).OB_PORTAL.activeSelf);
		Assert.Equal("2", Castle(1).Label_Stage.text);
		Assert.True(Castle(2).OB_LOCK.activeSelf);
		Assert.False(Castle(2).StarOb.activeSelf);
		// A locked castle ignores the click: MAPNUM stays on the open second castle (1) and the
		// cancel sound plays.
		Do("click BTN_MS_Castle2");
		Assert.Equal(1, Get<SelectMap_New>().MAPNUM);
		Assert.Equal((int)AUDIOFILE.SOUND_CANCEL, Sound);
		Do("click BTN_MS_Castle0"); // the portal moves to the castle picked
		Assert.Contains("SelectMap_New/UI_CASTLE/BTN_MS_Castle0/OB_PORTAL [shown]", Shown);
		Assert.DoesNotContain("SelectMap_New/UI_CASTLE/BTN_MS_Castle1/OB_PORTAL [shown]", Shown);

		// Normal's best clear of 5 leaves the first castle at two stars with its boss still up and
		// locks the second, which loses the portal; the chosen difficulty's sprite turns green.
		Do("send SelectMap_New SelectDifficult 1");
		Assert.Equal("2", Stars(0));
		Assert.True(Castle(0).OB_BOSS.activeSelf);
		Assert.True(Castle(1).OB_LOCK.activeSelf);
		Assert.False(Castle(1).OB_PORTAL.activeSelf);
		Assert.Equal(Color.green, Get<SelectMap_New>().Sprite_Difficult[1].color);

		// Hard's best clear of 40 has the fourth castle cleared and the fifth at zero stars with
		// its boss, and opening the fifth marks stage 41 as the one to fight.
		Do("send SelectMap_New SelectDifficult 2");
		Assert.True(Castle(3).OB_CLEAR.activeSelf);
		Assert.Equal("0", Stars(4));
		Assert.True(Castle(4).OB_BOSS.activeSelf);
		Do("click BTN_MS_Castle4");
		Assert.True(At<BTN_STAGE_N>("BTN_STAGE_N41").OB_FIGHT.activeSelf);
	}

	[Fact]
	public void StageButtonsFightClearOrLockAndOnlyOpenOnesPlay()
	{
		// Best clear 22: stage 22 is cleared (green), 23 is the next fight (blue) and 24 is locked
		// (default sprite).
		Save.Maxstageclear = 22;
		Keep();
		PlayerPrefs.SetInt("STAGE", 23);
		Host.Go("StageSelect");
		var cleared = At<BTN_STAGE_N>("BTN_STAGE_N22");
		var next = At<BTN_STAGE_N>("BTN_STAGE_N23");
		var locked = At<BTN_STAGE_N>("BTN_STAGE_N24");
		// Stage 23 reads 3-3, the third stage of the third castle, and stage 30, that castle's
		// tenth, is labelled BOSS.
		Assert.Equal("3-3", next.Label_Stage.text);
		Assert.Equal("BOSS", At<BTN_STAGE_N>("BTN_STAGE_N30").Label_Stage.text);
		Assert.Equal(("ButtonPressed_Green", true), (cleared.Sprite_Btn.spriteName, cleared.OB_CLEAR.activeSelf));
		Assert.Equal(("ButtonPressed_Blue", true), (next.Sprite_Btn.spriteName, next.OB_FIGHT.activeSelf));
		Assert.Equal(("ButtonDefault", true), (locked.Sprite_Btn.spriteName, locked.OB_LOCK.activeSelf));
		// A locked stage does not load: the scene stays and the cancel sound plays.
		Do("click BTN_STAGE_N24");
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Equal((int)AUDIOFILE.SOUND_CANCEL, Sound);

		// This save has no normal clears, so stage 22 shows locked there and its click does
		// nothing; back on the first difficulty it loads and saves STAGE 22.
		Do("send SelectMap_New SelectDifficult 1");
		Assert.True(cleared.OB_LOCK.activeSelf);
		Do("click BTN_STAGE_N22");
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Do("send SelectMap_New SelectDifficult 0", "click BTN_STAGE_N22");
		Assert.Equal("8_Loading_togame", Application.loadedLevelName);
		Assert.Equal(22, PlayerPrefs.GetInt("STAGE"));
	}
}

// ------------------------------------------------------------------ weapon bag

public class WeaponBagTests : ScreenPlay
{
	static Weapon_Script Weapons => Get<Weapon_Script>();
	/// <summary>
	/// Star rarity of a weapon by its table index; it picks the advance materials and the break
	/// keys below.
	/// </summary>
	static int Rarity(int weapon) => Table.refWeapon[weapon].ITEM_RARITY;

	/// <summary>
	/// Fills the first bag slots in order with weapon number and level, leaves later slots as the
	/// save had them, then keeps the save.
	/// </summary>
	static void Bag(params (int weapon, int lv)[] slots)
	{
		for (int i = 0; i < slots.Length; i++) { Save.WeaponHave[i] = slots[i].weapon; Save.WeaponLv[i] = slots[i].lv; }
		Keep();
	}

	/// <summary>
	/// The first n slots as (weapon, level) pairs, the shape that the equip, sell and break checks
	/// compare against.
	/// </summary>
	static (int, int)[] Slots(int n) => Enumerable.Range(0, n).Select(i => (Save.WeaponHave[i], Save.WeaponLv[i])).ToArray();

	[Fact]
	public void SelectingShowsTheWeaponAndEquipMovesItToSlotZero()
	{
		Bag((1, 0), (7, 3));
		Host.Go("5_Weapon");
		Do("send Weapon_Script toright");
		Assert.Equal("(2/5)", Weapons.Label_B_Num.text);
		// Slot 1 holds weapon 7 at level 3; the DPS label is the level-3 damage divided by the
		// table's attack speed, truncated, so 90 damage at speed 1.5 would read 60.
		Do("send Weapon_Script SelectWeapon 1");
		var row = Table.refWeapon[7];
		float damage = Db.DataGet_Weapon(7, 3)[0];
		Assert.Equal(row.ITEM_NAME, Weapons.Label_ItemName.text);
		Assert.Equal("+3", Weapons.Label_Plus.text);
		Assert.Equal("" + (int)damage, Weapons.Label_Damage.text);
		Assert.Equal("" + (int)(damage / row.ITEM_ATSPEED), Weapons.Label_Dps.text);
		Assert.Equal(Db.DataGet_Text_WeaponSkill(row.ITEM_SP_NUM), Weapons.Label_Speacial.text);
		// The first ITEM_RARITY of the five stars are full and the rest empty; rarity 3 gives
		// full, full, full, empty, empty.
		Assert.Equal(Enumerable.Range(0, 5).Select(i => i < row.ITEM_RARITY ? "star_full" : "star_empty"), Weapons.Sprite_Star.Select(s => s.spriteName));
		Assert.Equal("" + row.ITEM_PRICE, Weapons.Label_PriceSell.text);
		Assert.Equal("" + Db.DataGet_WeaponUpgrade(7, 3), Weapons.Label_PriceUpgrade.text);

		// Equipping puts the selected weapon in slot 0; after the reload, weapon 7 at +3 is first
		// and weapon 1 is second.
		Do("send Weapon_Script toequip");
		Singleton<DataManager>.Instance.LoadData();
		Assert.Equal(new[] { (7, 3), (1, 0) }, Slots(2));
		Assert.True(Weapons.BTN_EQUIPED.activeSelf);
		Assert.False(Weapons.BTN_SELL.activeSelf);
	}

	[Fact]
	public void EquipSellAndBreakShiftTheBagSlotsWithTheirLevels()
	{
		Bag((4, 0), (1, 1), (7, 2), (10, 3));
		Host.Go("5_Weapon");
		// Equipping slot 2 inserts it at slot 0 and shifts slots 0 and 1 down by one, leaving slot
		// 3 alone; levels travel with their weapons.
		Do("send Weapon_Script SelectWeapon 2", "send Weapon_Script toequip");
		Assert.Equal(new[] { (7, 2), (4, 0), (1, 1), (10, 3) }, Slots(4));

		// Selling slot 3 (weapon 10) only opens the confirm panel; tosell_end pays the table price
		// into gold, which starts at 0 here, and empties the last slot to (0, 0).
		Do("send Weapon_Script SelectWeapon 3", "send Weapon_Script tosell");
		Assert.True(Weapons.UI_SELL.activeSelf);
		Do("send Weapon_Script tosell_end");
		Assert.Equal(Table.refWeapon[10].ITEM_PRICE, Save.gold);
		Assert.Contains(Lang(62) + " +" + Table.refWeapon[10].ITEM_PRICE, Messages);
		Assert.Equal(new[] { (7, 2), (4, 0), (1, 1), (0, 0) }, Slots(4));

		// Breaking slot 1 (weapon 4) removes it and moves slot 2 up; it pays silver and gold keys
		// from the break table for weapon 4's rarity, and gold is left untouched.
		Do("send Weapon_Script SelectWeapon 1", "send Weapon_Script tobreak");
		int[] keys = Db.DataGet_Key_Break(Rarity(4));
		Assert.Equal((keys[0], keys[1]), (Save.Sliver_Key, Save.Gold_Key));
		Assert.Contains(Lang(166) + " +" + keys[0] + "  " + Lang(167) + " +" + keys[1], Messages);
		Singleton<DataManager>.Instance.LoadData();
		Assert.Equal(new[] { (7, 2), (1, 1), (0, 0) }, Slots(3));
		Assert.Equal(Table.refWeapon[10].ITEM_PRICE, Save.gold);
	}

	/// <summary>Seeds the roll so that the next upgrade of that weapon and level gives the wanted result.</summary>
	static void Roll(int weapon, int lv, int result)
	{
		// Tries seeds from 0 upward until a direct WeaponUpgrade_ call gives the wanted result,
		// then seeds again, so the screen's next upgrade draws the same numbers, provided it makes
		// the same call first.
		int seed = 0;
		for (; ; seed++) { UnityEngine.Random.InitState(seed); if (Db.WeaponUpgrade_(weapon, lv) == result) break; }
		UnityEngine.Random.InitState(seed);
	}

	[Fact]
	public void UpgradeChargesOnSuccessAndOnFailureAndIsRefusedWhenShort()
	{
		// The prices of weapon 1's upgrades from level 0 and from level 1.
		int first = Db.DataGet_WeaponUpgrade(1, 0), second = Db.DataGet_WeaponUpgrade(1, 1);
		// One gold short: the upgrade is refused with text 164, the screen stays in state 0, and
		// three seconds later gold and level are unchanged.
		Save.gold = first - 1;
		Keep();
		Host.Go("5_Weapon");
		Do("send Weapon_Script toupgrade_first");
		Assert.Contains(Lang(164), Messages);
		Assert.Equal(0, Weapons.WeaponState);
		Engine.Run(3);
		Assert.Equal((first - 1, 0), (Save.gold, Save.WeaponLv[0]));

		// Gold for both upgrades; the first is seeded to succeed, leaving exactly the second
		// price, raising slot 0 to level 1 and unlocking achievement 12.
		Save.gold = first + second;
		Roll(1, 0, 1);
		Do("send Weapon_Script toupgrade_first");
		Engine.Run(3);
		Assert.Contains(Lang(156), Messages);
		Assert.Equal((second, 1), (Save.gold, Save.WeaponLv[0]));
		Assert.Contains("YOUR_ACHIEVEMENT_ID_12", PlayGameServices.achievements);
		// Checked two seconds later, when the labels show +1 and the level-1 price.
		Engine.Run(2);
		Assert.Equal(("+1", "" + second), (Weapons.Label_Plus.text, Weapons.Label_PriceUpgrade.text));

		// A seeded failure still takes the price: gold goes from the second price to 0 while the
		// level stays 1.
		Roll(1, 1, 0);
		Do("send Weapon_Script toupgrade_first");
		Engine.Run(3);
		Assert.Contains(Lang(157), Messages);
		Singleton<DataManager>.Instance.LoadData();
		Assert.Equal((0, 1), (Save.gold, Save.WeaponLv[0]));
	}

	[Fact]
	public void AdvanceSpendsTheMaterialsForAWeaponOneRarityUp()
	{
		// Weapon 4 at level 10 can advance while weapon 13 at level 10 shows neither button; mat1
		// is exactly enough and mat2 one short of weapon 4's rarity row.
		Bag((1, 0), (4, 10), (13, 10));
		var mats = Mat_Manager.instance.AdvanceMatData_Manager[Rarity(4)];
		Save.material[mats.mat1] = mats.mat1_num;
		Save.material[mats.mat2] = mats.mat2_num - 1;
		Keep();
		Host.Go("5_Weapon");
		Do("send Weapon_Script SelectWeapon 2");
		Assert.False(Weapons.BTN_UPGRADE.activeSelf || Weapons.BTN_ADVANCE.activeSelf);
		Do("send Weapon_Script SelectWeapon 1");
		Assert.False(Weapons.BTN_UPGRADE.activeSelf);
		Assert.True(Weapons.BTN_ADVANCE.activeSelf);

		Do("send Weapon_Script toadvance");
		// The advance panel previews one rarity higher and colours the met material green and the
		// short one red.
		Assert.Equal((Rarity(4) + 1).ToString(), Logged("Weapon_Script/Ob_AD_STAR2 SetStar"));
		Assert.Equal((mats.mat2_num - 1) + "/" + mats.mat2_num, Weapons.Label_AD_MAT2.text);
		Assert.Equal((Color.green, Color.red), (Weapons.Label_AD_MAT1.color, Weapons.Label_AD_MAT2.color));
		// The short attempt fails with text 158, keeps weapon 4 in slot 1 and spends nothing.
		Do("send Weapon_Script toadvanceend");
		Assert.Contains(Lang(158), Messages);
		Assert.Equal((4, mats.mat1_num), (Save.WeaponHave[1], Save.material[mats.mat1]));

		// With mat2 topped up, the advance replaces slot 1 with a weapon one rarity higher at
		// level 0 and brings both materials to 0; three seconds later the screen is back in state
		// 0 showing the new name.
		Save.material[mats.mat2]++;
		Do("send Weapon_Script toadvance", "send Weapon_Script toadvanceend", "wait 3");
		Singleton<DataManager>.Instance.LoadData();
		Assert.Equal(Rarity(4) + 1, Rarity(Save.WeaponHave[1]));
		Assert.Equal(0, Save.WeaponLv[1]);
		Assert.Equal((0, 0), (Save.material[mats.mat1], Save.material[mats.mat2]));
		Assert.Equal(0, Weapons.WeaponState);
		Assert.Equal(Table.refWeapon[Save.WeaponHave[1]].ITEM_NAME, Weapons.Label_ItemName.text);
	}
}

// ------------------------------------------------------------------ armor

public class ArmorTests : ScreenPlay
{
	static Armor_Script Armor => Get<Armor_Script>();

	[Fact]
	public void FirstRunGrantsTheFirstCostumesAndGoldUpgradesTheSelectedArmor()
	{
		// Entering Equipment with a new save grants the first skin, shield, helmet and wing, which
		// are found owned after the reload.
		Save.gold = 500;
		Keep();
		Host.Go("Equipment");
		Singleton<DataManager>.Instance.LoadData();
		Assert.True(Save.SkinHave[0] && Save.ShieldHave[0] && Save.HelmetHave[0] && Save.WingHave[0]);

		Do("send Armor_Script SelectArmor 4");
		// Index 0 of an armor row is its upgrade price and index 1 its ability gain; after the
		// upgrade the labels show the level-1 row.
		int price = (int)Db.DataGet_Armor(4, 0)[0];
		Assert.Equal(Db.DataGet_Armor_Name(4), Armor.Label_ItemName.text);
		Assert.Equal("" + price, Armor.Label_UpgradePrice.text);
		Assert.Equal(Color.green, Armor.Sprite_Inven[4].color);
		// Checked 0.6 seconds after the upgrade: 500 minus the price, armor 4 at level 1.
		Do("send Armor_Script toupgrade", "wait 0.6");
		Singleton<DataManager>.Instance.LoadData();
		Assert.Equal((500 - price, 1), (Save.gold, Save.ArmorLv[4]));
		float[] next = Db.DataGet_Armor(4, 1), total = Db.DataGet_Armor_InforData();
		Assert.Equal("+1", Armor.Label_ItemPlus_inven[4].text);
		Assert.Equal("" + (int)next[0], Armor.Label_UpgradePrice.text);
		Assert.Equal("+" + next[1], Armor.Label_ItemAbility[0].text);
		// The first total joins weapon 1's level-0 value at index 5 and the armor total after a
		// [99ff00] colour tag, as in 12+[99ff00]3.
		Assert.Equal((int)Db.DataGet_Weapon(1, 0)[5] + "+[99ff00]" + (int)total[0], Armor.Label_EndAbility[0].text);
		Assert.Equal("" + (int)total[1], Armor.Label_EndAbility[1].text);
		Assert.Contains(Lang(156), Messages);
		Assert.Equal(1, Armor.EF_UPGRADE_ALL[4].PlayCount);
	}

	[Fact]
	public void ArmorUpgradeIsRefusedWhenShortAndStopsAtTheCap()
	{
		int max = Db.Equipment_UpgradeMaxLv;
		// One gold short of armor 4's first upgrade: refused with text 164 and the cancel sound,
		// nothing spent.
		Save.gold = (int)Db.DataGet_Armor(4, 0)[0] - 1;
		Save.ArmorLv[7] = max - 1;
		Keep();
		Host.Go("Equipment");
		Do("send Armor_Script SelectArmor 4", "send Armor_Script toupgrade");
		Assert.Contains(Lang(164), Messages);
		Assert.Equal((int)AUDIOFILE.SOUND_CANCEL, Sound);
		Assert.Equal(((int)Db.DataGet_Armor(4, 0)[0] - 1, 0), (Save.gold, Save.ArmorLv[4]));

		// Armor 7 sits one level below the cap and gold equals that last price, so the upgrade
		// empties gold, reaches the cap and swaps the upgrade button for the max one.
		Save.gold = (int)Db.DataGet_Armor(7, max - 1)[0];
		Do("send Armor_Script SelectArmor 7");
		Assert.True(Armor.Btn_Upgrade.activeSelf);
		// The sprite name is SS followed by that armor's LimitImg entry.
		Assert.Equal("SS" + Armor.LimitImg[7], Armor.Sprite_Armor_1.spriteName);
		Do("send Armor_Script toupgrade");
		Assert.Equal((0, max), (Save.gold, Save.ArmorLv[7]));
		Assert.False(Armor.Btn_Upgrade.activeSelf);
		Assert.True(Armor.Btn_Upgrade_Max.activeSelf);
	}

	[Fact]
	public void TabsAndCostumePagesSwitchTheirPanelsAndArrows()
	{
		Host.Go("Equipment");
		// Tab 0's heading is text 3; tab 2 switches it to text 161, shows that tab's inventory and
		// info panels, hides tab 0's and greens tab 2's left button.
		Assert.Equal(Lang(3), Armor.Label_Upsiede.text);
		Do("send Armor_Script toinven 2");
		Assert.Equal(Lang(161), Armor.Label_Upsiede.text);
		Assert.True(Armor.UI_Inven[2].activeSelf && Armor.UI_INFORALL[2].activeSelf);
		Assert.False(Armor.UI_Inven[0].activeSelf);
		Assert.Equal(Color.green, Armor.Sprite_Button_Left[2].color);

		// Paging right pages minus one times reaches the last wing page: label n/n, only that page
		// shown, right arrow hidden, left shown; the skin pager stays at page 1.
		int pages = Armor.UI_Wing_Inven.Length;
		Assert.False(Armor.Wing_Btn_Left.activeSelf);
		for (int i = 1; i < pages; i++) Do("send Armor_Script toright_wing");
		Assert.Equal(pages + "/" + pages, Armor.Label_Wing_Inven.text);
		Assert.True(Armor.UI_Wing_Inven[pages - 1].activeSelf && !Armor.UI_Wing_Inven[0].activeSelf);
		Assert.False(Armor.Wing_Btn_Right.activeSelf);
		Assert.True(Armor.Wing_Btn_Left.activeSelf);
		Assert.Equal("1/" + Armor.UI_Skin_Inven.Length, Armor.Label_Skin_Inven.text);
	}
}

// ------------------------------------------------------------------ shield, helmet and wing panels

public class CostumePanelTests : ScreenPlay
{
	/// <summary>
	/// The preview model's costume holder for a slot, indexed by the ITEMMODEL value.
	/// </summary>
	static Set_Custume Slot(ITEMMODEL slot) => Model.GetComponent<Custume_Set_Player>().Ob_SkinOb[(int)slot].GetComponent<Set_Custume>();

	[Fact]
	public void AShieldIsPreviewedBoughtWithGoldKeysUpgradedWithSilverAndEquipped()
	{
		Save.Gold_Key = 10;
		Save.Sliver_Key = 10;
		Keep();
		Host.Go("Equipment");
		var panel = Get<Sd_ScirptBox>();
		var button = At<BTN_SHD>("BTN_SHD3");
		// Button 3 previews shield 3 on the model while the panel shows table row 4: buttons count
		// from 0 and table rows from 1.
		Do("click BTN_SHD3");
		Assert.True(Slot(ITEMMODEL.SHIELD).Ob_Custume[3].activeSelf);
		Assert.False(Slot(ITEMMODEL.SHIELD).Ob_Custume[0].activeSelf);
		Assert.Equal(Table.refShield[4].SHIELD_NAME, panel.Label_ShieldName.text);
		Assert.True(panel.BTN_BUY.activeSelf && button.Ob_Lock.activeSelf);
		Assert.Equal(Color.green, button.Sprite_Flame.color);

		// Buying takes DataGet_ShdPrice(3) gold keys from 10 and unlocks button 3; the upgrade
		// after it is paid in silver keys.
		Do("send Sd_ScirptBox tobuy_sd");
		Assert.Equal(10 - Db.DataGet_ShdPrice(3), Save.Gold_Key);
		Assert.True(Save.ShieldHave[3]);
		Assert.Contains(Lang(171), Messages);
		Assert.False(button.Ob_Lock.activeSelf);
		Assert.True(panel.BTN_EQUIP.activeSelf && panel.BTN_UPGRADE.activeSelf);

		int price = Db.DataGet_Shd_Upgrade_Price(3);
		Do("send Sd_ScirptBox toupgrade_sd");
		Assert.Equal((10 - price, 1), (Save.Sliver_Key, Save.ShieldLv[3]));
		Assert.Equal("+1", button.Label_Lv.text);
		Assert.Equal("+" + Db.DataGet_Shd_Abil(3)[0] + "%", panel.Label_AB[0].text);

		// Equipping saves the shield number under the Skin_1 pref and moves the selection mark
		// away from button 0.
		Do("send Sd_ScirptBox toequip_sd");
		Assert.Equal(3, PlayerPrefs.GetInt("Skin_1"));
		Assert.True(panel.BTN_EQUIPED.activeSelf);
		Assert.True(button.Ob_Select.activeSelf);
		Assert.False(At<BTN_SHD>("BTN_SHD0").Ob_Select.activeSelf);
	}

	[Fact]
	public void PanelsRefuseWhenShortOfKeysLockClosedItemsAndStopUpgradesAtTheCap()
	{
		// Gold keys one short of helmet 2 and silver one short of helmet 0's upgrade; wing 0 is
		// owned one level below its cap.
		Save.Gold_Key = Db.DataGet_HelmetPrice(2) - 1;
		Save.Sliver_Key = Db.DataGet_Helmet_Upgrade_Price(0) - 1;
		Save.WingHave[0] = true;
		Save.WingLv[0] = Db.Wing_UpgradeMaxLv - 1;
		Keep();
		Host.Go("Equipment");
		var helmet = Get<Helmet_ScirptBox>();
		// With nothing clicked yet, the helmet panel acts on helmet 0: short silver gives text 172
		// and leaves the level at 0.
		Do("send Helmet_ScirptBox toupgrade_sd");
		Assert.Contains(Lang(172), Messages);
		Assert.Equal((Db.DataGet_Helmet_Upgrade_Price(0) - 1, 0), (Save.Sliver_Key, Save.HelmetLv[0]));
		// The click still previews helmet 2, but buying it short is refused with the cancel sound.
		Do("click BTN_HELMET2", "send Helmet_ScirptBox tobuy_sd");
		Assert.True(Slot(ITEMMODEL.HELMET).Ob_Custume[2].activeSelf);
		Assert.Equal(Db.DataGet_HelmetPrice(2) - 1, Save.Gold_Key);
		Assert.False(Save.HelmetHave[2]);
		Assert.Equal((int)AUDIOFILE.SOUND_CANCEL, Sound);
		Table.refHelmet[4].SHIELD_BUYTYPE = (int)SHOP_BUYTYPE.ARENA; // an arena prize, after one sold for gold keys
		// The row is restored in finally so a failing click cannot leave the changed buy type in
		// the Table instance that later tests read.
		try { Do("click BTN_HELMET3"); }
		finally { Table.refHelmet[4].SHIELD_BUYTYPE = (int)SHOP_BUYTYPE.NONOTHER; }
		// Button 3 reads table row 4, so its arena buy type shows the locked button instead of the
		// buy button.
		Assert.Contains("Helmet_ScirptBox/BTN_LOCKED [shown]", Shown);
		Assert.DoesNotContain("Helmet_ScirptBox/BTN_BUY [shown]", Shown);
		// Button 12 reads row 13, which the data marks NOTHERCLOSED, and that locks it too.
		Do("click BTN_HELMET12");
		Assert.Equal((int)SHOP_BUYTYPE.NOTHERCLOSED, Table.refHelmet[13].SHIELD_BUYTYPE);
		Assert.True(helmet.BTN_LOCKED.activeSelf);
		Assert.False(helmet.BTN_BUY.activeSelf);

		// Exactly one upgrade's silver for wing 0: it reaches Wing_UpgradeMaxLv, spends all the
		// silver and hides the upgrade button.
		Save.Sliver_Key = Db.DataGet_Wing_Upgrade_Price(0);
		Keep();
		var wing = Get<Wing_ScirptBox>();
		Assert.True(wing.BTN_UPGRADE.activeSelf);
		Do("send Wing_ScirptBox toupgrade_sd");
		Assert.Equal((0, Db.Wing_UpgradeMaxLv), (Save.Sliver_Key, Save.WingLv[0]));
		Assert.False(wing.BTN_UPGRADE.activeSelf);
		Assert.Equal("+" + Db.Wing_UpgradeMaxLv, At<BTN_WING>("BTN_WING0").Label_Lv.text);
		Do("click BTN_WING10"); // a pack wing, though helmet 10 is sold in the shop
		Assert.True(wing.BTN_LOCKED.activeSelf);
		Assert.False(wing.BTN_BUY.activeSelf);
	}
}

// ------------------------------------------------------------------ skin panel

public class SkinPanelTests : ScreenPlay
{
	[Fact]
	public void ASkinIsPreviewedBoughtWithGemsAndEquippedAndShortGemsAreRefused()
	{
		// Gems for skin 2 plus one short of skin 3, so the first buy succeeds and the second is
		// refused with text 165.
		int price = Db.DataGet_SkinPrice(2);
		Save.gem = price + Db.DataGet_SkinPrice(3) - 1;
		Keep();
		Host.Go("Equipment");
		var panel = Get<Skin_ScirptBox>();
		var skin = Model.GetComponent<Skin_Set_Player>();
		Assert.Contains("Skin_ScirptBox/BTN_EQUIPED [shown]", Shown); // a new save's Novice is owned
		Assert.DoesNotContain("Skin_ScirptBox/BTN_BUY [shown]", Shown);
		// Button 2 puts skin 2's material on the model's first renderer and names table row 3.
		Do("click UIButtonMessageSkin2");
		Assert.Same(skin.PlayerSkin[2], skin.PlayerObRender[0].material);
		Assert.Equal(Table.refSkin[3].SKIN_NAME, panel.Label_SkinName.text);
		Assert.True(panel.BTN_BUY.activeSelf);
		Do("send Skin_ScirptBox tobuy_skin");
		Assert.Equal(Db.DataGet_SkinPrice(3) - 1, Save.gem);
		Assert.True(Save.SkinHave[2]);
		Assert.True(panel.BTN_EQUIP.activeSelf);
		Do("send Skin_ScirptBox toequip_skin");
		// Equipping saves the skin index under the Skin pref.
		Assert.Equal(2, PlayerPrefs.GetInt("Skin"));
		Assert.True(panel.BTN_EQUIPED.activeSelf);
		Assert.True(At<UIButtonMessageSkin>("UIButtonMessageSkin2").Ob_Select.activeSelf);

		Do("click UIButtonMessageSkin3", "send Skin_ScirptBox tobuy_skin");
		Assert.Contains(Lang(165), Messages);
		Assert.Equal(Db.DataGet_SkinPrice(3) - 1, Save.gem);
		Assert.False(Save.SkinHave[3]);
		// Skin 1 shows the locked button rather than the buy button.
		Do("click UIButtonMessageSkin1");
		Assert.True(panel.BTN_LOCKED.activeSelf);
		Assert.False(panel.BTN_BUY.activeSelf);
	}
}

// ------------------------------------------------------------------ crafting

public class CraftTests : ScreenPlay
{
	static Craft_Script Craft => Get<Craft_Script>();

	[Fact]
	public void CraftingSpendsTheRecipesMaterialsAndMarksTheItemOwned()
	{
		// Recipe 1's materials are exactly met except one extra of the second, so crafting leaves
		// (0, 1, 0); its item is a skin named by refSkin[C_GETITEMNUM] and owned at
		// SkinHave[C_GETITEMNUM - 1].
		var row = Table.refCraft[1];
		Save.material[row.C_M1] = row.C_M1_N;
		Save.material[row.C_M2] = row.C_M2_N + 1;
		Save.material[row.C_M3] = row.C_M3_N;
		Keep();
		Host.Go("Craft");
		Assert.Equal(Table.refSkin[row.C_GETITEMNUM].SKIN_NAME, Craft.Label_Name.text);
		Assert.Equal("m_" + row.C_M1, Craft.Sprite_Material[0].spriteName);
		Assert.Equal(row.C_M1_N + "/" + row.C_M1_N, Craft.Label_Material_Numb[0].text);
		// The craft sprite is ButtonPressed_Green when all materials are met and plain
		// ButtonPressed when one is short.
		Assert.Equal("ButtonPressed_Green", Craft.Sprite_CraftSp.spriteName);
		Do("send Craft_Script tocraft");
		Singleton<DataManager>.Instance.LoadData();
		Assert.True(Save.SkinHave[row.C_GETITEMNUM - 1]);
		Assert.Equal((0, 1, 0), (Save.material[row.C_M1], Save.material[row.C_M2], Save.material[row.C_M3]));
		Assert.Contains(Lang(199), Messages);
		Assert.True(Craft.BTN_HAVE.activeSelf);
		Assert.False(Craft.BTN_CRAFT.activeSelf);
		Assert.False(At<BTN_Craft>("BTN_Craft0_1").Ob_Lock.activeSelf);
	}

	[Fact]
	public void ShortMaterialsAreRefusedAndOtherTabsCraftTheirOwnItemAcrossPages()
	{
		// Recipe 102 sits on button BTN_Craft1_2 as recipe 1 sits on BTN_Craft0_1; here its third
		// material is one short.
		var row = Table.refCraft[102];
		Save.material[row.C_M1] = row.C_M1_N;
		Save.material[row.C_M2] = row.C_M2_N;
		Save.material[row.C_M3] = row.C_M3_N - 1;
		Keep();
		Host.Go("Craft");
		Do("send Craft_Script toinven 1");
		Assert.True(Craft.UI_INVEN[1].activeSelf);
		Assert.False(Craft.UI_INVEN[0].activeSelf);
		Assert.Equal(Color.green, Craft.Sprite_Tap[1].color);
		Do("click BTN_Craft1_2");
		Assert.Equal(Table.refShield[row.C_GETITEMNUM].SHIELD_NAME, Craft.Label_Name.text);
		Assert.Equal((row.C_M3_N - 1) + "/" + row.C_M3_N, Craft.Label_Material_Numb[2].text);
		Assert.Equal((Color.green, Color.red), (Craft.Label_Material_Numb[0].color, Craft.Label_Material_Numb[2].color));
		Assert.Equal("ButtonPressed", Craft.Sprite_CraftSp.spriteName);
		// Refused with text 158 and nothing spent; after one more of the third material the craft
		// marks the shield owned, not the skin of the same number, and spends the materials.
		Do("send Craft_Script tocraft");
		Assert.Contains(Lang(158), Messages);
		Assert.Equal(row.C_M1_N, Save.material[row.C_M1]);
		Assert.False(Save.ShieldHave[row.C_GETITEMNUM - 1]);

		Save.material[row.C_M3]++;
		Do("send Craft_Script tocraft");
		Assert.True(Save.ShieldHave[row.C_GETITEMNUM - 1]);
		Assert.False(Save.SkinHave[row.C_GETITEMNUM - 1]);
		Assert.Equal(0, Save.material[row.C_M1]);

		// The shield tab's pager reaches n/n; switching to tab 2 resets the label to page 1 with
		// the same page count expected.
		int pages = Craft.INVEN_SHIELD.Length;
		Assert.False(Craft.btn_left.activeSelf);
		for (int i = 1; i < pages; i++) Do("send Craft_Script toright");
		Assert.Equal(pages + "/" + pages, Craft.Label_rl.text);
		Assert.True(Craft.INVEN_SHIELD[pages - 1].activeSelf && !Craft.INVEN_SHIELD[0].activeSelf);
		Assert.False(Craft.btn_right.activeSelf);
		Do("send Craft_Script toinven 2");
		Assert.Equal("1/" + pages, Craft.Label_rl.text);
	}
}

// ------------------------------------------------------------------ reward log

public class RewardLogTests : ScreenPlay
{
	[Fact]
	public void TheRewardSceneListsTheNewestEntriesWithTheirTimeAndEscapeGoesBack()
	{
		// Each reward grants its gems under a key and logs an entry; the list shows the newest
		// first and leaves the third label empty.
		Do("reward 5 first", "reward 7 second");
		Host.Go("RewardList");
		var labels = Get<RewardScene>().Label_Reard.Select(l => l.text).ToArray();
		Assert.EndsWith(") FREE GEM : +7", labels[0]);
		Assert.EndsWith(") FREE GEM : +5", labels[1]);
		Assert.Equal("", labels[2]);
		// Each entry starts with a bracketed time that DateTime.Parse reads, and it must lie
		// within a minute of now.
		var time = DateTime.Parse(labels[0].Substring(1, labels[0].IndexOf(')') - 1));
		Assert.InRange((DateTime.Now - time).TotalMinutes, -1, 1);
		Do("escape");
		Assert.Equal("Lobby", Application.loadedLevelName);
	}

	[Fact]
	public void TheLogKeepsTheTenNewestEntriesInPrefsForTheNextSession()
	{
		// Eleven rewards: the newest (+11) is stored under RM_01, and after a new boot the list
		// holds +11 down to +2, the oldest dropped.
		for (int i = 1; i <= 11; i++) Do("reward " + i + " key" + i);
		Assert.EndsWith("+11", PlayerPrefs.GetString("RM_01"));
		Host.Boot();
		Host.Go("RewardList");
		var labels = Get<RewardScene>().Label_Reard.Select(l => l.text).ToArray();
		Assert.Equal(Enumerable.Range(0, 10).Select(i => "+" + (11 - i)), labels.Select(l => l.Substring(l.LastIndexOf('+'))));
	}
}

// ------------------------------------------------------------------ free gems, offerwall, Tapjoy, SDKs, banners

public class FreeGemTests : ScreenPlay
{
	[Fact]
	public void TheSdksStartWithThePlayersIdAndTheStoreIsTracked()
	{
		// The expected id is the first six characters of the device identifier followed by Player,
		// also stored under the USERID pref.
		string id = SystemInfo.deviceUniqueIdentifier.Substring(0, 6) + "Player";
		Assert.True(IgaworksUnityPluginAOS.initialized && IgaworksUnityPluginAOS.sessionStarted && IgaworksUnityPluginAOS.liveOpsInitialized);
		Assert.Equal(id, IgaworksUnityPluginAOS.userId);
		Assert.Equal(id, PlayerPrefs.GetString("USERID"));
		Assert.Equal(new[] { "GOOGLE_APPSTORE" }, IgaworksUnityPluginAOS.firstTimeExperiences);
		Assert.True(Tapjoy.initialized);
		// The FreeGem placement is expected to be ready half a second after boot.
		Engine.Run(0.5f);
		Assert.True(Tapjoy.isPlacementContentAvailable("FreeGem"));

		// A stored USERID wins over the derived one on the next boot.
		PlayerPrefs.SetString("USERID", "kept01Player");
		Host.Boot();
		Assert.Equal("kept01Player", IgaworksUnityPluginAOS.userId);
	}

	[Fact]
	public void AnOfferwallRewardPaysItsGemsOncePerRewardKey()
	{
		// The first key1 pays 10 gems; the repeated key1 pays nothing and key2 pays 3, for 13 in
		// all, yet all three keys are reported to the plugin, and the Tapjoy balance is never
		// spent.
		Do("reward 10 key1");
		Assert.Equal(10, Save.gem);
		Assert.Contains("GET 10 GEM", Messages);
		Do("reward 10 key1", "reward 3 key2");
		Singleton<DataManager>.Instance.LoadData();
		Assert.Equal(13, Save.gem);
		Assert.Equal(new[] { "key1", "key1", "key2" }, IgaworksUnityPluginAOS.givenRewardKeys);
		Assert.Equal(0, Tapjoy.balance);
		Assert.DoesNotContain(Engine.Log, l => l.Contains("spendCurrency"));
	}

	[Fact]
	public void TapjoyGemsSpendTheTapjoyBalanceAndItsOfferwallShowsWhenReady()
	{
		Engine.Run(0.5f);
		// Thirty Tapjoy gems are credited and the balance spent to 0; later a zero amount pays
		// nothing and posts no message, the first one having faded.
		Do("tapjoy 30");
		Assert.Equal((30, 0), (Save.gem, Tapjoy.balance));
		Assert.Contains("GET 30 GEM", Messages);
		Do("wait 2.5", "tapjoy 0");
		Assert.Equal(30, Save.gem);
		Assert.Empty(Messages);

		// A second show straight after the first is ignored; after 0.2 seconds another one shows.
		Do("send Tapjoy_Script ShowTapjoy");
		Assert.Equal(new[] { "FreeGem" }, Tapjoy.shown);
		Do("send Tapjoy_Script ShowTapjoy");
		Assert.Single(Tapjoy.shown);
		Do("wait 0.2", "send Tapjoy_Script ShowTapjoy");
		Assert.Equal(2, Tapjoy.shown.Count);
	}

	[Fact]
	public void BannersShowInTheLobbyHideInGameAndInterstitialsSkipTheFirstRunAndRemovedAds()
	{
		// The booted lobby shows a banner but no interstitial; entering the lobby again shows one,
		// and a game scene hides the banner.
		Assert.True(AdMobAndroid.bannerShown);
		Assert.Equal(0, AdMobAndroid.interstitialsShown);
		Host.Go("Lobby");
		Assert.Equal(1, AdMobAndroid.interstitialsShown);
		PlayerPrefs.SetInt("STAGE", 1);
		Host.Go("InGame_1");
		Assert.False(AdMobAndroid.bannerShown);

		// With the ad pref at 1 the lobby shows no banner and no interstitial, and even a direct
		// ShowAds call adds none.
		PlayerPrefs.SetInt("ad", 1);
		Host.Go("Lobby");
		Assert.False(AdMobAndroid.bannerShown);
		Assert.Equal(1, AdMobAndroid.interstitialsShown);
		FullAD_InGame_LORVOMEX.instance.ShowAds();
		Assert.Equal(1, AdMobAndroid.interstitialsShown);
	}
}

// ------------------------------------------------------------------ social

public class SocialTests : ScreenPlay
{
	[Fact]
	public void TheGameSignsInAtStartAndShowsBoardsAndAchievements()
	{
		Assert.True(PlayGameServices.isSignedIn());
		// Ranking 3 opens the board whose id ends in 6, as ranking 4 opens the one ending in 7
		// below.
		Do("send WORLDSCORE showleaderboard", "send WORLDSCORE ShowAchieve", "send SocialManager ShowRanking 3");
		Assert.Equal(new[] { "leaderboards", "achievements", "YOUR_LEADERBOARD_ID_6" }, PlayGameServices.shown);
	}

	[Fact]
	public void SignedOutTheButtonsOnlySignInAndAchievementsAreDropped()
	{
		// While signed out a press only signs in: the achievement and the board are dropped, yet
		// the player ends signed in; the next press acts.
		Do("signout", "send SocialManager AchieveEnd 5", "send WORLDSCORE showleaderboard");
		Assert.Empty(PlayGameServices.achievements);
		Assert.Empty(PlayGameServices.shown);
		Assert.True(PlayGameServices.isSignedIn());
		Do("signout", "send SocialManager ShowRanking 4");
		Assert.Empty(PlayGameServices.shown);
		Do("send SocialManager ShowRanking 4", "send SocialManager AchieveEnd 5");
		Assert.Equal(new[] { "YOUR_LEADERBOARD_ID_7" }, PlayGameServices.shown);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_5", PlayGameServices.achievements);
	}
}

// ------------------------------------------------------------------ navigation and sound

public class NavigationTests : ScreenPlay
{
	[Fact]
	public void SceneButtonsSetTheirTabAndTheBackKeyReturnsToTheLobby()
	{
		// Button_ToShop_GEM opens the shop on tab 1 through the SHOP pref, and
		// Button_ToUpgrade_UP3 opens the upgrade scene on tab 2, one below its suffix.
		Do("click Button_ToShop_GEM");
		Assert.Equal(("4_Shop", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("SHOP")));
		Assert.Equal((int)AUDIOFILE.BTN_SOUND, Sound);
		Do("escape");
		Assert.Equal("Lobby", Application.loadedLevelName);
		Do("click Button_ToUpgrade_UP3");
		Assert.Equal(("11_Upgrade", 2), (Application.loadedLevelName, PlayerPrefs.GetInt("UPGRADE")));
		Do("escape", "click Button_ToScene_Craft");
		Assert.Equal("Craft", Application.loadedLevelName);
		Assert.Equal(60, Application.targetFrameRate);

		// With the frame rate set to 30 and effectoff set, the next button plays no one-shot and
		// the frame rate is back at 60.
		Application.targetFrameRate = 30;
		PlayerPrefs.SetInt("effectoff", 1);
		var shots = EffectManager.instance.GetComponent<AudioSource>().OneShots;
		int played = shots.Count;
		Host.Go("Lobby");
		Do("click Button_ToScene_5_Weapon");
		Assert.Equal(played, shots.Count);
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void LobbyAndGameMusicPlayInTurnAndTheMutePrefSilencesThem()
	{
		// Lines ending in plays; a muted source is listed as plays muted and so is left out.
		string[] Playing() => Shown.Where(l => l.EndsWith(" plays")).ToArray();
		Assert.Equal(new[] { "DontDestroyOnload/BGM_MANAGER/BGM_LOBBY plays" }, Playing());
		PlayerPrefs.SetInt("STAGE", 1);
		Host.Go("InGame_1");
		// Entering a game sets the bgm pref to 1 and its music replaces the lobby's; a death stops
		// it.
		Assert.Equal(1, PlayerPrefs.GetInt("bgm"));
		Assert.Equal(new[] { "InGameBgm plays" }, Playing());
		Do("send GameScript DEATH");
		Assert.Empty(Playing());

		// With bgmoff set, both scenes' music is listed as muted, and back in the lobby the bgm
		// pref reads 0.
		PlayerPrefs.SetInt("bgmoff", 1);
		Host.Go("InGame_1");
		Assert.Empty(Playing());
		Assert.Contains("InGameBgm plays muted", Shown);
		Host.Go("Lobby");
		Assert.Equal(0, PlayerPrefs.GetInt("bgm"));
		Assert.Empty(Playing());
		Assert.Contains("DontDestroyOnload/BGM_MANAGER/BGM_LOBBY plays muted", Shown);
	}
}

// ------------------------------------------------------------------ top bar and messages

public class TopBarTests : ScreenPlay
{
	[Fact]
	public void TheTopBarShowsTheCurrenciesAndSystemMessagesFade()
	{
		(Save.gold, Save.gem, Save.Sliver_Key, Save.Gold_Key, Save.Normal_Book, Save.Rare_Book, Save.B_Honor) = (120, 7, 3, 2, 4, 5, 6);
		// One engine step is enough for the bar to show fields set on the save without Keep.
		Engine.Step();
		var top = Get<UI_TOPFORM>();
		Assert.Equal(new[] { "120", "7", "3", "2", "4", "5", "6" },
			new[] { top.LABEL_GOLD, top.LABEL_GEM, top.LABEL_S_KEY, top.LABEL_G_KEY, top.LABEL_S_BOOK, top.LABEL_G_BOOK, top.LABEL_B_HONOR }.Select(l => l.text));

		// MakeNotenough(1) posts text 165, the same as a short gem buy, and it is gone once
		// MessageTime has passed.
		EffectManager.instance.MakeNotenough(1);
		Assert.Equal(new[] { Lang(165) }, Messages);
		Engine.Run(EffectManager.instance.MessageTime + 0.1f);
		Assert.Empty(Messages);
	}

	[Fact]
	public void TipsMapNamesAndSkillSlotsFollowTheData()
	{
		Host.Go("StageSelect");
		// Castles are counted from the scene; each castle's first Label_MapName child must show
		// DataGet_Text_MapName of its index.
		var castles = Enumerable.Range(0, Object.FindObjectsOfType<BTN_MS_Castle>().Length);
		Assert.Equal(castles.Select(Db.DataGet_Text_MapName),
			castles.Select(c => GameObject.Find("BTN_MS_Castle" + c).GetComponentsInChildren<Label_MapName>()[0].Label_Mapname.text));
		Host.Go("9_Loading_tolobby");
		// The tip is one of texts 110 to 114.
		Assert.Contains(Get<TipText>().Label_TipText.text, Enumerable.Range(110, 5).Select(Lang));

		// Shield 2 owned at level 4 and the Skill_1 pref at 1: skill button 1 is selected and
		// locked, while button 2 shows +4 and neither mark.
		Save.ShieldHave[2] = true;
		Save.ShieldLv[2] = 4;
		Keep();
		PlayerPrefs.SetInt("Skill_1", 1);
		Host.Go("Equipment");
		var one = At<BTN_SKILL>("BTN_SKILL1");
		var two = At<BTN_SKILL>("BTN_SKILL2");
		Assert.True(one.Ob_Select.activeSelf && one.Ob_Lock.activeSelf);
		Assert.False(two.Ob_Select.activeSelf || two.Ob_Lock.activeSelf);
		Assert.Equal("+4", two.Label_Lv.text);
	}

	[Fact]
	public void ShopPackButtonsHideOnlyWhenTheWholePackIsOwned()
	{
		// One pack needs skin 13, wing 13, helmet 16 and shield 19, all owned, so BTN_DEATHKNIGHT
		// hides; BTN_SALLY's pack lacks shield 13, so it shows until the swap below, after which
		// CheckPack flips both.
		Save.SkinHave[13] = Save.WingHave[13] = Save.HelmetHave[16] = Save.ShieldHave[19] = true;
		Save.SkinHave[1] = Save.WingHave[10] = Save.HelmetHave[18] = true;
		Keep();
		Host.Go("4_Shop");
		var shop = Get<Shop_EvnetChecker>();
		Assert.False(shop.BTN_DEATHKNIGHT.activeSelf);
		Assert.True(shop.BTN_SALLY.activeSelf);
		Save.ShieldHave[13] = true;
		Save.ShieldHave[19] = false;
		shop.CheckPack();
		Assert.True(shop.BTN_DEATHKNIGHT.activeSelf);
		Assert.False(shop.BTN_SALLY.activeSelf);
	}
}

// ------------------------------------------------------------------ sample screens

public class SampleScreenTests : ScreenPlay
{
	[Fact]
	public void TheTouchMenuShowsAnExampleAndTheButtonsScreenTogglesStateMode()
	{
		// The example text names Jump or Fire bound to Space or Return.
		Do("click Button_ToScene_Menu");
		Assert.Matches(@"^Example: \n(Jump|Fire)\((Space|Return)\)$", Get<GUIText>().text);
		Do("gui Example Buttons");
		Assert.Equal("ExampleGUITexture", Application.loadedLevelName);
		var example = Get<bGUITextureExample>();
		// The button reads Off while state mode is off; pressing it turns StateMode and
		// PressedColorOnlyInState on for every listed script and relabels it On.
		Do("gui State Mode: Off");
		Assert.All(example.ExampleScripts, s => Assert.True(s.StateMode));
		Assert.All(example.Scripts, s => Assert.True(s.PressedColorOnlyInState));
		Assert.Contains("[State Mode: On]", Engine.GuiText);
		Do("gui State Mode: On");
		Assert.All(example.ExampleScripts, s => Assert.False(s.StateMode));
		Do("gui Menu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheAxesExampleInsetsTheJoystickAndShowsTheMiddleTextAfterItsDelay()
	{
		Host.Go("Menu");
		Do("gui Example Axes");
		Assert.Equal("Example2", Application.loadedLevelName);
		// Scaled from the stub screen of 1920 by 1080: x 120, y 119.88, width and height 299.16.
		var inset = Get<GUITexture>().pixelInset;
		Assert.Equal((Screen.width * 0.0625f, Screen.height * 0.111f, Screen.height * 0.277f, Screen.height * 0.277f), (inset.x, inset.y, inset.width, inset.height));
		var text = Get<ShowMiddleScreenText>();
		Assert.DoesNotContain(text.text, Engine.GuiText);
		// The middle text appears once its delay has passed and is gone after its duration.
		Engine.Run(text.delay + 0.1f);
		Assert.Contains(text.text, Engine.GuiText);
		Engine.Run(text.duration);
		Assert.DoesNotContain(text.text, Engine.GuiText);
	}
}
