/*
 * Drives the in-game stage scenes through the test host and checks what the player sees and what
 * the save holds. StagePlay writes the stage and difficulty to PlayerPrefs, loads the scene, then
 * moves play forward with host kill and drop commands and Engine.Run time steps. Tests set Save
 * fields, PlayerPrefs or table values before Enter, because the scene reads them when it loads.
 * The test classes cover start stats and labels, waves and clear rewards, game over, pause
 * buttons, HUD cooldowns, pickups and gear procs, and the ad-paid double reward.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The stage: entering a stage, clearing its waves, the enemies as the host plays them.</summary>
public abstract class StagePlay : Play
{
	protected static GameScript Game => Get<GameScript>();
	protected static Game_Script Hud => Get<Game_Script>();
	protected static InGame_MapManager Map => Get<InGame_MapManager>();

	/// <summary>Saves the stage and difficulty as the stage select does and loads that stage's scene.</summary>
	protected static void Enter(int stage, int difficulty = 0)
	{
		PlayerPrefs.SetInt("STAGE", stage);
		PlayerPrefs.SetInt("DIFFICULT", difficulty);
		// Each scene holds a block of ten stages: stage 20 gives (20 + 9) / 10 = 2 and loads
		// "InGame_2", while stage 21 gives 3. Stage 0 would give 0, which Max raises to scene 1.
		Host.Go("InGame_" + System.Math.Max(1, (stage + 9) / 10));
	}

	/// <summary>
	/// Each "kill" command fells one enemy, so a wave ends only after as many kills as it has
	/// enemies.
	/// </summary>
	protected static void Kill(int enemies) { for (int i = 0; i < enemies; i++) Do("kill"); }

	/// <summary>The host's stages have waves of 1, 2 and 3 enemies; the next wave comes 4 s after a wave falls.</summary>
	protected static void KillAllWaves() { Kill(1); Engine.Run(4.1f); Kill(2); Engine.Run(4.1f); Kill(3); }

	/// <summary>All enemies killed, then the clear banner (1 s) and the clear panel (5 s later).</summary>
	protected static void ClearStage() { KillAllWaves(); Engine.Run(6.2f); }

	/// <summary>What the save holds on disk, read back as the next start would.</summary>
	protected static GameData Saved { get { Singleton<DataManager>.Instance.LoadData(); return Save; } }

	/// <summary>
	/// Lists the names of the clips played as one-shots on c's AudioSource, in the order OneShots
	/// holds them, so tests can count a sound or check that it played.
	/// </summary>
	protected static string[] Sounds(Component c) => c.GetComponent<AudioSource>().OneShots.Select(s => s.name).ToArray();
	/// <summary>
	/// GameObject.Find only sees active objects, so a deactivated object counts as absent here.
	/// </summary>
	protected static bool Exists(string name) => GameObject.Find(name) != null;
	/// <summary>
	/// Item number n spawns "Item&lt;n&gt;(Clone)". From item 3 on it is material n - 2, so
	/// Drop(12) is material 10 and Drop(5) is material 3.
	/// </summary>
	protected static void Drop(int item) => Do("drop " + item);
}

/// <summary>
/// Checks the stats, enemy level and labels that a stage derives from the save and PlayerPrefs as
/// it starts.
/// </summary>
public class StageStartTests : StagePlay
{
	[Fact]
	public void StatsComeFromGearAndCostumesAndWaveOneSpawnsAtTheDifficultyLevel()
	{
		// Weapon slot 0 holds weapon 4 at level 2, which drives the damage, attack speed and range
		// below.
		Save.WeaponHave[0] = 4; Save.WeaponLv[0] = 2;
		Save.ArmorLv[0] = 4; Save.ArmorLv[1] = 3; Save.ArmorLv[3] = 10; Save.ArmorLv[7] = 2; // ring, helm, gloves, boots
		Save.ShieldLv[4] = 1; Save.playerLevel = 7;
		// Each costume pref maps to the table entry one higher: Skin 2 is refSkin[3], Skin_1 4 is
		// refShield[5], Skin_2 1 is refHelmet[2] and Skin_3 5 is refWing[6].
		PlayerPrefs.SetInt("Skin", 2); PlayerPrefs.SetInt("Skin_1", 4); PlayerPrefs.SetInt("Skin_2", 1); PlayerPrefs.SetInt("Skin_3", 5);
		// Difficulty 2 adds 30 to the enemy level and is named by language entry 99. Stage 3 loads
		// scene 1 and shows as "1-3".
		Enter(3, 2);

		var t = Table.table;
		var weapon = Table.refWeapon[4];
		// Raises the costume's abilities to level 1 with integer math. If an ability were 20 and
		// Custume_UpgradePer 10, the result would be 20 + 20 * 10 / 100 = 22.
		int[] shield = Table.refShield[5].SHIELD_AB.Select(a => a + a * 1 * t.Custume_UpgradePer / 100).ToArray(); // at level 1
		int[] helmet = Table.refHelmet[2].SHIELD_AB, wing = Table.refWing[6].WING_AB;
		// Weapon level 2 adds 2 × Weapon_LvDamagePer percent to the base damage, truncated to int.
		// The skin and helmet percentages are added after that, with integer division.
		int damage = (int)(weapon.ITEM_DAMAGE * (1 + 2 * t.Weapon_LvDamagePer / 100f));
		damage += damage * (Table.refSkin[3].SKIN_AB + helmet[0]) / 100;
		// Helm level 3 scales its HP, and the shield costume's first ability and the wing's second
		// then add percentages of the sum.
		int hp = t.Player_BaseHp + (int)(3 * t.Armor[1].HP);
		hp += hp * (shield[0] + wing[1]) / 100;
		// Defense takes the helm at level 3 and the gloves at level 10.
		int defense = t.Player_BaseDefense + (int)(3 * t.Armor[1].DEF + 10 * t.Armor[3].DEF);
		defense += defense * shield[1] / 100;
		float speed = 6f + 6f * (2 * t.Armor[7].SPEED) / 100 + 6f * wing[0] / 100;

		// The player logs damage, attack speed, HP, defense and range as one line, each formatted
		// as a float and joined by spaces.
		Assert.Equal(string.Join(" ", new float[] { damage, weapon.ITEM_ATSPEED, hp, defense, weapon.ITEM_ATTACK_RANGE }), Logged("Player GetDataAbility"));
		Assert.Equal(speed, float.Parse(Logged("Player GETSPEED")), 4);
		// Critical chance is 50 plus the helmet's third ability.
		Assert.Equal((50 + helmet[2]).ToString(), Logged("Player GetDataCritical"));
		// Magic is Upgrade[6] plus ring level 4 times its MAGIC value plus the shield costume's
		// third ability.
		Assert.Equal((t.Upgrade[6] + (int)(4 * t.Armor[0].MAGIC) + shield[2]).ToString(), Logged("Player GetDataMC"));
		Assert.Equal(hp + "/" + hp, Game.Label_Hp.text);
		var enemies = Object.FindObjectsOfType<HostActor>().Where(a => a.name == "Enemy(Clone)").ToArray();
		// Wave one holds a single enemy.
		Assert.Single(enemies);
		Assert.Equal((Map.LevelDesign[3].EnemyLv + 30).ToString(), Logged("Enemy(Clone) GIVELV"));
		Assert.Equal("WAVE 1/3", Map.Label_WaveNum.text);
		Assert.Equal("1-3", Get<Label_Ingame_Stage_>().Label_Stage.text);
		Assert.Equal(Table.GetLanguageData(99), Get<Label_Ingame_Stage_>().Label_Diffi.text);
		Assert.Equal("7", Get<Player_Lv_Ingame_Label>().Label_PlayerLv.text);
		Assert.False(Errors);
	}

	[Fact]
	public void EachDifficultyAddsItsLevelBonusAndNamesItselfAndTenthStagesEndTheirBlock()
	{
		// bonus[d] and names[d] hold the level bonus and the language entry for difficulty d.
		int[] bonus = { 0, 10, 30, 40, 60 };
		int[] names = { 97, 98, 99, 123, 124 };
		for (int d = 0; d < 5; d++)
		{
			// Stage 20 is the tenth stage of block 2, so it reads "2-10" and not "3-0".
			Enter(20, d);
			Assert.Equal((Map.LevelDesign[20].EnemyLv + bonus[d]).ToString(), Logged("Enemy(Clone) GIVELV"));
			Assert.Equal(Table.GetLanguageData(names[d]), Get<Label_Ingame_Stage_>().Label_Diffi.text);
			Assert.Equal("2-10", Get<Label_Ingame_Stage_>().Label_Stage.text);
		}
		// The MODE pref stays set for the next Enter, and under mode 1 the stage and difficulty
		// labels stay empty.
		PlayerPrefs.SetInt("MODE", 1);
		Enter(20, 1);
		Assert.Equal("", Get<Label_Ingame_Stage_>().Label_Stage.text);
		Assert.Equal("", Get<Label_Ingame_Stage_>().Label_Diffi.text);
	}
}

public class WaveAndClearTests : StagePlay
{
	[Fact]
	public void KillsAdvanceTheWavesThenTheClearPanelPaysSavesAndRecords()
	{
		Enter(1);
		Assert.False(Game.UI_CLEAR_1.activeSelf);
		// Gold and exp sent to the map manager count as earned during the stage and are paid at
		// the clear.
		Do("send InGame_MapManager GETGOLD 250", "send InGame_MapManager GETEXP 100");
		Drop(3); Drop(12); // materials 1 and 10
		// Pickups ignore touches for about the first 1.5 s, so the wait must come before the
		// triggers.
		Engine.Run(1.6f);
		Do("trigger Item3(Clone) ItemEatBox", "trigger Item12(Clone) ItemEatBox");
		Kill(1);
		Engine.Run(2.1f);
		// About 2 s after a wave falls, a message with entry 170 names the next wave. The wave
		// label turns over near 4 s.
		Assert.Contains("2 " + Table.GetLanguageData(170), Messages);
		Engine.Run(2f);
		Assert.Equal("WAVE 2/3", Map.Label_WaveNum.text);
		Kill(2); Engine.Run(4.1f); Kill(3);
		// The clear banner shows about 1 s after the last kill, and the panel follows 5 s later.
		Engine.Run(1.5f);
		Assert.True(Game.UI_CLEAR_1.activeSelf);
		Assert.False(Game.UI_CLEAR.activeSelf);
		Engine.Run(5f);

		Assert.Contains("GameScript/UI_CLEAR [shown]", Shown);
		Assert.Equal("STAGE 1 CLEAR", Game.Label_C_StageNum.text);
		Assert.Contains("GameScript/UI_CLEAR/OB_C_GETITEM0/Sprite_C_GETITEM0 <m_10>", Shown);
		Assert.Contains("GameScript/UI_CLEAR/OB_C_GETITEM1/Sprite_C_GETITEM1 <m_1>", Shown);
		// Material 0 was never picked up, so no third item slot appears.
		Assert.DoesNotContain("GameScript/UI_CLEAR/OB_C_GETITEM2/Sprite_C_GETITEM2 <m_0>", Shown);
		// Both bonuses are integer percentages of what was earned. If Upgrade[4] were 10, the gold
		// bonus would be 250 * 10 / 100 = 25, and the save would hold 275.
		int goldBonus = 250 * Table.table.Upgrade[4] / 100, expBonus = 100 * Table.table.Upgrade[5] / 100;
		Assert.Equal("+" + goldBonus, Game.Label_C_B_GOLD.text);
		var saved = Saved;
		Assert.Equal(250 + goldBonus, saved.gold);
		Assert.Equal(100 + expBonus, saved.playerExp);
		Assert.Equal(1, saved.material[1]);
		Assert.Equal(1, saved.material[10]);
		// A clear at difficulty 0 sets Maxstageclear and posts the stage to leaderboard 1.
		Assert.Equal(1, saved.Maxstageclear);
		Assert.Equal(1, PlayGameServices.scores["YOUR_LEADERBOARD_ID_1"]);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_5", PlayGameServices.achievements);
		Assert.Contains("GameScript/UI_CLEAR/NextBtn [shown]", Shown);
		// Without the EVENT1 pref the event row stays hidden.
		Assert.False(Game.Ob_Event.activeSelf);
		Assert.False(Errors);
	}

	[Fact]
	public void TheStageIsClearedOnlyWhenItsLastWaveFalls()
	{
		// Difficulty 1 adds 10 to enemy levels and records its best stage in Maxstageclear_normal.
		Enter(2, 1);
		Kill(1); Engine.Run(4.1f);
		Assert.Equal(2, Object.FindObjectsOfType<HostActor>().Count(a => a.name == "Enemy(Clone)"));
		Assert.Equal((Map.LevelDesign[2].EnemyLv + 10).ToString(), Logged("Enemy(Clone) GIVELV"));
		Kill(1);
		// The goal label reads kills / enemies in the current wave.
		Assert.Equal("1 / 2", Map.Label_Goal.text);
		Kill(1); Engine.Run(4.1f);
		Assert.Equal("WAVE 3/3", Map.Label_WaveNum.text);
		// Wave 3 holds three enemies, so two kills leave one alive and no clear comes even after
		// 10 s.
		Kill(2); Engine.Run(10f);
		Assert.False(Game.UI_CLEAR_1.activeSelf || Game.UI_CLEAR.activeSelf);
		Assert.Equal(0, Saved.Maxstageclear_normal);
		// The last kill starts the 1 s banner and the 5 s panel, and only then is the record
		// saved.
		Kill(1); Engine.Run(7f);
		Assert.True(Game.UI_CLEAR.activeSelf);
		Assert.Equal(2, Saved.Maxstageclear_normal);
	}

	[Fact]
	public void ClearPaysTheUpgradeBonusRoundedDownAndTheEventDoublesGoldOrExp()
	{
		Save.gold = 1000;
		// EVENT1 1 pays the earned gold a second time, without its bonus. EVENT1 2 does the same
		// for exp.
		PlayerPrefs.SetInt("EVENT1", 1);
		Enter(2);
		Do("send InGame_MapManager GETGOLD 255", "send InGame_MapManager GETEXP 37");
		ClearStage();
		int goldBonus = 255 * Table.table.Upgrade[4] / 100, expBonus = 37 * Table.table.Upgrade[5] / 100;
		Assert.Equal(1000 + 255 + goldBonus + 255, Saved.gold);
		// Save is the in-memory data, and it matches the disk here.
		Assert.Equal(37 + expBonus, Save.playerExp);
		Assert.True(Game.Ob_Event.activeSelf);
		Assert.Equal("+255", Game.Label_C_E_GOLD.text);
		// Under a gold event the exp event label stays empty.
		Assert.Equal("", Game.Label_C_E_EXP.text);

		PlayerPrefs.SetInt("EVENT1", 2);
		Enter(2); // the last stage's gold and exp do not carry over
		Do("send InGame_MapManager GETEXP 5");
		ClearStage();
		// This run earned no gold, so doubling it adds nothing.
		Assert.Equal(1000 + 255 + goldBonus + 255, Saved.gold);
		// Exp grows by 5, its integer bonus and the event's extra 5.
		Assert.Equal(37 + expBonus + 5 + 5 * Table.table.Upgrade[5] / 100 + 5, Save.playerExp);
		Assert.Equal("+5", Game.Label_C_E_EXP.text);
		Assert.False(Game.Ob_Bonus.activeSelf); // 10% of 5 and of 0 is no bonus
		// A gold bonus of zero leaves the label empty.
		Assert.Equal("", Game.Label_C_B_GOLD.text);
	}

	[Fact]
	public void TheBestStageOfEachDifficultyOnlyRisesAndGoesToThatDifficultysBoard()
	{
		// Clears stage 5 at difficulty 1 up to stage 8 at difficulty 4, one record per difficulty.
		for (int d = 1; d <= 4; d++) { Enter(d + 4, d); ClearStage(); }
		// A lower stage at difficulty 3 must not lower its best of 7.
		Enter(2, 3);
		ClearStage();
		var saved = Saved;
		Assert.Equal(new[] { 0, 5, 6, 7, 8 }, new[] { saved.Maxstageclear, saved.Maxstageclear_normal, saved.Maxstageclear_hard, saved.Maxstageclear_hell, saved.Maxstageclear_firehell });
		string[] boards = { "YOUR_LEADERBOARD_ID_2", "YOUR_LEADERBOARD_ID_3", "YOUR_LEADERBOARD_ID_6", "YOUR_LEADERBOARD_ID_7" };
		Assert.Equal(new long[] { 5, 6, 7, 8 }, boards.Select(b => PlayGameServices.scores[b]));
		// Only the four difficulty boards hold scores: board 1 gets none, and the lower clear adds
		// no entry.
		Assert.Equal(4, PlayGameServices.scores.Count);
	}

	[Fact]
	public void NextIsHiddenAtTheLastStageAndOnlyMilestoneStagesUnlockAchievements()
	{
		int last = Map_Manager.instance.MaxStageNumber;
		Enter(last);
		ClearStage();
		Assert.False(Game.NextBtn.activeSelf);
		// Stage 1 was never cleared in this test, so only the last stage's achievement appears.
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_10" }, PlayGameServices.achievements.ToArray());

		Enter(last - 1);
		ClearStage();
		Assert.True(Game.NextBtn.activeSelf);
		Enter(10);
		ClearStage();
		// Sorting by length and then text puts "…_6" before "…_10".
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_6", "YOUR_ACHIEVEMENT_ID_10" }, PlayGameServices.achievements.OrderBy(a => a.Length).ThenBy(a => a).ToArray());
	}
}

public class GameOverTests : StagePlay
{
	[Fact]
	public void DeathShowsTheDefeatBannerThenTheGameOverPanelAndStopsTheMusic()
	{
		Enter(1);
		Assert.DoesNotContain("GameScript/UI_OVER_1 [shown]", Shown);
		// DEATH shows the defeat banner at once, hides the game UI and mutes the music.
		Do("send GameScript DEATH");
		Assert.Contains("GameScript/UI_OVER_1 [shown]", Shown);
		Assert.DoesNotContain("GameScript/UI_OVER [shown]", Shown);
		Assert.DoesNotContain("GameScript/UI_GAME [shown]", Shown);
		Assert.Contains("InGameBgm plays muted", Shown);
		// About 3 s after death the game over panel replaces the banner.
		Engine.Run(3.1f);
		Assert.Contains("GameScript/UI_OVER [shown]", Shown);
		Assert.DoesNotContain("GameScript/UI_OVER_1 [shown]", Shown);
		Assert.False(Errors);
	}

	[Fact]
	public void TheGameIsOverOnlyOnceAndALostStagePaysNothing()
	{
		Enter(1);
		Do("send InGame_MapManager GETGOLD 100");
		// All waves fall, but the clear needs 1 s for the banner and 5 s more for the panel, so
		// the deaths below come first.
		KillAllWaves();
		Do("send GameScript DEATH");
		Engine.Run(1.5f);
		// A second death 1.5 s later must not restart the 3 s timer.
		Do("send GameScript DEATH");
		Engine.Run(1.6f);
		Assert.True(Game.UI_OVER.activeSelf); // 3 s after the first death, not the second
		Assert.False(Game.UI_OVER_1.activeSelf);
		Engine.Run(6f); // the clear that was under way comes too late
		var saved = Saved;
		// Neither the earned gold nor the clear pay reaches the save after a loss.
		Assert.Equal(0, saved.gold);
		Assert.Equal(0, saved.Maxstageclear);
		Assert.Empty(PlayGameServices.scores);
	}
}

public class PauseTests : StagePlay
{
	[Fact]
	public void EscapePausesAndResumesAndNextGoesToTheFollowingStageAfterAnAd()
	{
		Enter(4);
		Do("escape");
		// Pausing sets timeScale to 0, so FloatTime stays frozen through 2 s of engine time.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.UI_PAUSE.activeSelf);
		float time = Game.FloatTime;
		Engine.Run(2f);
		Assert.Equal(time, Game.FloatTime);
		Do("escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.UI_PAUSE.activeSelf);

		int ads = AdMobAndroid.interstitialsShown;
		// Next saves stage 5, loads the game loading scene and shows one interstitial.
		Do("escape", "send GameScript tonext");
		Assert.Equal("8_Loading_togame", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("STAGE"));
		Assert.Equal(ads + 1, AdMobAndroid.interstitialsShown);
		Assert.False(Errors);
	}

	[Fact]
	public void RestartExitAndWeaponLeaveThePauseRunningAndShowAnAdUnlessAdsAreRemoved()
	{
		// Each pause button restores timeScale to 1, keeps stage 4 and loads its scene after one
		// interstitial.
		foreach (var (button, scene) in new[] { ("torestart", "8_Loading_togame"), ("toexit", "9_Loading_tolobby"), ("toweapon", "5_Weapon") })
		{
			Enter(4);
			int ads = AdMobAndroid.interstitialsShown;
			Do("escape", "send GameScript " + button);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(4, PlayerPrefs.GetInt("STAGE"));
			Assert.Equal(ads + 1, AdMobAndroid.interstitialsShown);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("bgm")); // lobby music for the weapon screen
		Assert.False(Errors);

		// The "ad" pref set to 1 turns interstitials off. Restart here is sent without a pause.
		PlayerPrefs.SetInt("ad", 1);
		Enter(4);
		int before = AdMobAndroid.interstitialsShown;
		Do("send GameScript torestart");
		Assert.Equal(before, AdMobAndroid.interstitialsShown);
	}
}

public class CombatHudTests : StagePlay
{
	[Fact]
	public void SkillsDodgeAndPotionFireWhenReadyAndAutoplayToggles()
	{
		Save.PotionHave = 2;
		Enter(1);
		Engine.Run(10.1f); // the longest skill cooldown
		Do("send Game_Script Skill_1", "send Game_Script Skill_2", "send Game_Script Skill_3");
		Engine.Run(0.3f);
		Assert.True(Exists("Skill_Shield(Clone)") && Exists("Skill_Shield2(Clone)") && Exists("EF_SLASH0(Clone)"));
		Assert.NotNull(Logged("Player Skill_custom"));
		// Skill 1 has a 7.5 s cooldown, so 0.3 s after use the label reads 7 and the bar starts
		// empty.
		Assert.Equal("7", Hud.Label_Coldtime[0].text);
		Assert.Contains(Shown, l => l.StartsWith("Game_Script/Sprite_Bar_Skill0 <> fill 0.0"));
		Do("send Game_Script Roll");
		Assert.NotNull(Logged("Player RollingDash"));

		Do("send Game_Script Potion");
		// A potion heals Upgrade[3] percent of MAX_HP, with integer division, and uses up one
		// potion.
		Assert.Equal((GameScript.MAX_HP * Table.table.Upgrade[3] / 100).ToString(), Logged("Player PotionEat"));
		Assert.Equal(1, Save.PotionHave);
		Assert.Equal("1", Hud.Label_PotionNum.text);

		Do("send GameScript Button_Autoplay");
		Assert.Equal(Color.green, Game.Sprite_Auto.color);
		Assert.Equal("1", Logged("Player GOALPHAGO"));
		Do("send GameScript Button_Autoplay");
		Assert.Equal(Color.white, Game.Sprite_Auto.color);
		Assert.Equal("0", Logged("Player GOALPHAGO"));
		// Autoplay off turns the button white, logs 0 to the player and saves the AUTOPLAY pref as
		// 0.
		Assert.Equal(0, PlayerPrefs.GetInt("AUTOPLAY"));
		Engine.Run(7.5f);
		// Once the 7.5 s cooldown ends, the skill bar is no longer drawn.
		Assert.DoesNotContain(Shown, l => l.StartsWith("Game_Script/Sprite_Bar_Skill0"));
		Assert.False(Errors);
	}

	[Fact]
	public void SkillsDodgeAndPotionAreRefusedOnCooldownAndPotionWithNoneLeft()
	{
		Enter(1);
		Engine.Run(1.1f); // skill 1 needs 7.5 s, the potion 1 s but none is left
		Do("send Game_Script Skill_1", "send Game_Script Potion");
		Engine.Run(0.3f);
		Assert.True(Logged("Player Skill_custom") == null && Logged("Player PotionEat") == null);
		Assert.False(Exists("Skill_Shield(Clone)"));

		Save.PotionHave = 2;
		// The second potion falls within the 1 s potion cooldown, so only one is used.
		Do("send Game_Script Potion", "send Game_Script Potion");
		Assert.Equal(1, Save.PotionHave);
		Engine.Run(1f);
		Do("send Game_Script Potion");
		Assert.Equal(0, Save.PotionHave);

		Do("send Game_Script Roll");
		// Clearing the log lets the refused second roll show up as a missing entry.
		Engine.Log.Clear();
		Do("send Game_Script Roll");
		Assert.Null(Logged("Player RollingDash"));
		Engine.Run(1f);
		Do("send Game_Script Roll");
		Assert.NotNull(Logged("Player RollingDash"));
	}
}

public class PickupAndProcTests : StagePlay
{
	[Fact]
	public void ADroppedCoinHomesInAndPaysWhenEaten()
	{
		Enter(1);
		Host.Send("InGame_MapManager", "OutItemMake", new float[] { 1, 0.5f, -3, 2 });
		var coin = GameObject.Find("Item2(Clone)");
		Assert.Equal(new Vector3(1, 2.5f, -3), coin.transform.position);
		Engine.Run(6.5f); // homes in from 5 s on
		Assert.True(Vector3.Distance(coin.transform.position, GameObject.Find("PlayerPos").transform.position) < 0.01f);
		Do("trigger Item2(Clone) ItemEatBox");
		// The coin pays 100 gold.
		Assert.Equal("100", Game.Label_GetGold.text);
		Assert.False(Exists("Item2(Clone)"));
		Assert.Contains("SFX_EF5", Sounds(Get<IngameEffectManager>()));
		Assert.False(Errors);
	}

	[Fact]
	public void PickupsIgnoreTouchesAtFirstThenPayTheirKindAndAMagnetPullsThem()
	{
		Enter(1);
		for (int item = 0; item < 5; item++) Drop(item);
		Do("trigger Item0(Clone) ItemEatBox", "trigger Item3(Clone) Mag");
		Assert.True(Exists("Item0(Clone)"));
		Engine.Run(1.6f);
		var material = GameObject.Find("Item3(Clone)");
		Assert.Equal(2f, material.transform.position.y); // the early magnet was ignored too
		Do("trigger Item3(Clone) Mag");
		Assert.True(material.transform.position.y < 2f);

		foreach (var item in new[] { "Item0", "Item1", "Item2", "Item3", "Item4" }) Do("trigger " + item + "(Clone) ItemEatBox");
		Assert.Equal(111, GameScript.GetGold);
		Assert.Equal(1, Game.GETITEM_[1]);
		Assert.Equal(1, Game.GETITEM_[2]);
		var sounds = Sounds(Get<IngameEffectManager>());
		// Coins play SFX_EF5 and materials play SFX_EF6.
		Assert.Equal(3, sounds.Count(s => s == "SFX_EF5"));
		Assert.Equal(2, sounds.Count(s => s == "SFX_EF6"));

		// With effectoff set, a pickup plays no sound and its effect's AudioSource is muted.
		PlayerPrefs.SetInt("effectoff", 1);
		Drop(0);
		Engine.Run(1.6f);
		Do("trigger Item0(Clone) ItemEatBox");
		Assert.Equal(112, GameScript.GetGold);
		Assert.Equal(sounds.Length, Sounds(Get<IngameEffectManager>()).Length);
		Assert.True(Object.FindObjectsOfType<EFFECT_GAME>().Last().GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void GearProcsFireAtAHundredPercentNeverAtZeroAndNotWithoutAProc()
	{
		var weapon = Table.refWeapon[4]; // proc kind 1
		var shield = Table.refShield[8]; // proc kind 1
		int weaponChance = weapon.ITEM_SP_VALUE, shieldChance = shield.SHIELD_SPVAL;
		// The chances are written into the shared table, so finally restores them for later tests.
		try
		{
			Enter(1); // the first weapon and costumes have no proc; the player's controller calls these
			// With no proc on the gear, 300 attacks and hits spawn no passive skill, whatever the
			// chance.
			for (int i = 0; i < 300; i++) { Game.AttackedPlayer(); Game.hittedPlayer(); }
			Engine.Step();
			Assert.False(Object.FindObjectsOfType<Skill_Passive>().Any());

			weapon.ITEM_SP_VALUE = 100; shield.SHIELD_SPVAL = 100;
			// Skin_1 7 selects refShield[8]. Both procs now fire at a 100 percent chance.
			Save.WeaponHave[0] = 4; PlayerPrefs.SetInt("Skin_1", 7);
			Enter(1);
			Do("send GameScript AttackedPlayer");
			// The weapon proc spawns its effect, its hit object and a passive object.
			Assert.True(Exists("Attacked1(Clone)") && Exists("OB_EF8(Clone)") && Exists("PassiveOb0(Clone)"));
			Do("send GameScript hittedPlayer");
			Assert.True(Exists("Hitted1(Clone)") && Exists("OB_EF7(Clone)"));
			Assert.Contains("SFX_EF8", Sounds(Get<IngameEffectManager>()));

			// At a 0 percent chance, 300 attacks never fire the weapon proc.
			weapon.ITEM_SP_VALUE = 0;
			Enter(1);
			for (int i = 0; i < 300; i++) Game.AttackedPlayer();
			Engine.Step();
			Assert.False(Exists("Attacked1(Clone)"));
		}
		finally
		{
			weapon.ITEM_SP_VALUE = weaponChance;
			shield.SHIELD_SPVAL = shieldChance;
		}
	}

	[Fact]
	public void ShieldsRideThePlayerAndExpireAndSlashesMatchTheWeaponAndFaceTheCamera()
	{
		Save.WeaponHave[0] = 7; // attack range 2
		Enter(1);
		var camera = Camera.main.transform;
		camera.rotation = Quaternion.LookRotation(new Vector3(1, 0, 1));
		Engine.Run(10.1f);
		Do("send Game_Script Skill_1", "send Game_Script Skill_2", "send Game_Script Skill_3");
		Engine.Run(0.3f);
		var shield = GameObject.Find("Skill_Shield(Clone)");
		Assert.Equal("Player_Sd_Pos", shield.transform.parent.name);
		Assert.Equal("Player_Sd_Pos", GameObject.Find("Skill_Shield2(Clone)").transform.parent.name);
		// A hit on both shields still spawns only one FX_HIT.
		Do("trigger Skill_Shield(Clone) EnemyAttack", "trigger Skill_Shield2(Clone) EnemyAttack");
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "FX_HIT(Clone)");
		// The weapon with attack range 2 uses EF_SLASH2, not the all-around slash.
		Assert.False(Exists("Slash_All(Clone)"));
		Assert.Equal(Quaternion.LookRotation(camera.forward), GameObject.Find("EF_SLASH2(Clone)").transform.rotation);
		Assert.Contains("SFX_EF4", Sounds(Get<IngameEffectManager>()));
		// Both shields are gone within 5 s.
		Engine.Run(5f);
		Assert.False(Exists("Skill_Shield(Clone)") || Exists("Skill_Shield2(Clone)"));
	}
}

public class DoubleRewardTests : StagePlay
{
	[Fact]
	public void AFinishedAdPaysTheStagesBaseRewardAgain()
	{
		Enter(1);
		Assert.DoesNotContain("GameScript/UI_CLEAR/FREEGOLDOB [shown]", Shown);
		Do("send InGame_MapManager GETGOLD 250", "send InGame_MapManager GETEXP 40");
		// Item 5 is material 3. The ad pays it once more, for 2 in all.
		Drop(5);
		Engine.Run(1.6f);
		Do("trigger Item5(Clone) ItemEatBox");
		ClearStage();
		// Holds the paid totals before the ad, so the ad's share can be checked on its own.
		int gold = Save.gold, exp = Save.playerExp;
		Assert.Contains("GameScript/UI_CLEAR/FREEGOLDOB [shown]", Shown);
		// A finished video pays the earned 250 gold and 40 exp again, without the upgrade bonus,
		// and hides the offer.
		Do("send UnityAds_InGame ViewViedeo");
		Assert.DoesNotContain("GameScript/UI_CLEAR/FREEGOLDOB [shown]", Shown);
		var saved = Saved;
		Assert.Equal(gold + 250, saved.gold);
		Assert.Equal(exp + 40, saved.playerExp);
		Assert.Equal(2, saved.material[3]);
		Assert.Contains("SFX1", Sounds(EffectManager.instance));
		Assert.False(Errors);
	}
}
