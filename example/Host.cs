// The start: a console host doing the engine's part. It boots the kept manager object, builds each
// scene the game loads (objects made in code: blank children for a screen's unset fields, the hand
// wiring the screens need, prefabs kept out of the scene), runs frames and takes typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using IgaworksUnityAOS;
using Prime31;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	public const int StageScenes = 15;
	/// <summary>Castles of ten stages, enough for every stage there is.</summary>
	public static int Castles => (DataTableManager.Instance.table.MaxStageNumber + 9) / 10;
	static readonly HashSet<string> PrefabFields = new HashSet<string> {
		"EF_HIT", "EF_HIT_END", "UI_UPGRADE_SUCCESS", "UI_UPGRADE_FAIL", "DAMAGETEXT_EF", "FX_HIT", "PassiveOb",
		"ItemGold", "EF_BOX" };

	public const string Help = "commands: load <scene> | send <object> <method> [value] | click <object> | gui <caption> | escape"
		+ " | wait <seconds> | kill | drop <item> | trigger <object> <tag> | reward <quantity> <rewardkey> | tapjoy <n> | signout | show | quit";

	public static void Boot()
	{
		Engine.Reset();
		Engine.SceneLoader = Build;
		Engine.Load("Boot");
		Engine.Step();
		Go("Lobby");
	}

	/// <summary>Loads a scene as the game does, then runs its first frame.</summary>
	public static void Go(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
	}

	/// <summary>Runs a command; an exception is logged as an error, as Unity logs a script's, and the host goes on.</summary>
	public static string Do(string line)
	{
		try { return Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
		catch (Exception e) { Debug.LogError(e); return ""; }
	}

	static string Run(string[] a)
	{
		if (a.Length == 0) return "";
		switch (a[0])
		{
		case "load": Go(a[1]); return "";
		case "send": Send(a[1], a[2], a.Length > 3 ? Value(a[3]) : null); break;
		case "click": Send(a[1], "OnClick", null); break;
		case "gui": Engine.Click(string.Join(" ", a.Skip(1))); break;
		case "escape": Engine.PressKey(KeyCode.Escape); break;
		case "wait": Engine.Run(float.Parse(a[1], CultureInfo.InvariantCulture)); return "";
		case "kill": Enemy().Die(); break;
		case "drop": Enemy().Drop(int.Parse(a[1])); break;
		case "trigger": Trigger(a[1], a[2]); break;
		case "reward": // the ad network holds the reward, then the player closes the offerwall
			IgaworksUnityPluginAOS.pendingRewards.Add(new[] { "campaign", "offerwall", a[1], "cv", a[2] });
			IgaworksUnityPluginAOS.OnClosedOfferwallPage();
			break;
		case "tapjoy": // the player earns on Tapjoy; the SDK's balance answer reaches the game
			Tapjoy.balance += int.Parse(a[1]);
			Send("Tapjoy_Script", "GetGold", Tapjoy.balance);
			break;
		case "signout": PlayGameServices.signedIn = false; Debug.Log("PlayGameServices signed out"); break;
		case "show": return Show();
		default: return Help;
		}
		Engine.Step();
		Engine.Step();
		return "";
	}

	static HostActor Enemy() => Object.FindObjectsOfType<HostActor>().First(e => e.name.StartsWith("Enemy"));

	static object Value(string s)
	{
		if (int.TryParse(s, out int i)) return i;
		if (s.Contains('.') && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		return s;
	}

	/// <summary>Sends a message to a named object, as its button or an absent character would.</summary>
	public static void Send(string name, string method, object value)
	{
		var g = GameObject.Find(name);
		if (g == null) Debug.LogError("No object " + name);
		else g.SendMessage(method, value);
	}

	/// <summary>A collider with the tag touches every active object of that name.</summary>
	public static void Trigger(string name, string tag)
	{
		var collider = new GameObject("Trigger_" + tag) { tag = tag }.AddComponent<Collider>();
		foreach (var t in Object.FindObjectsOfType<Transform>().Where(t => t.name == name))
			t.gameObject.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
		Object.Destroy(collider.gameObject);
	}

	/// <summary>What is on screen: active labels, sprites (with their colour where it is not white and
	/// their fill where it is under 1),
	/// sliders, the blank objects standing for panels, banners, marks and buttons, GUI text, what
	/// OnGUI drew, the music and sounds playing, and the frame rate.</summary>
	public static string Show()
	{
		var lines = new List<string> { "scene " + Application.loadedLevelName + ", frame rate " + Application.targetFrameRate };
		lines.AddRange(Object.FindObjectsOfType<UILabel>().Where(l => l.text != "").Select(l => Path(l.transform) + ": " + l.text));
		lines.AddRange(Object.FindObjectsOfType<UISprite>().Where(s => s.spriteName != "" || s.color != Color.white || s.fillAmount < 1)
			.Select(s => Path(s.transform) + " <" + s.spriteName + ">" + (s.color == Color.white ? "" : " " + s.color)
				+ (s.fillAmount < 1 ? " fill " + s.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")));
		lines.AddRange(Object.FindObjectsOfType<UISlider>().Select(s => Path(s.transform) + " slider " + s.value.ToString("0.00", CultureInfo.InvariantCulture)));
		lines.AddRange(Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.GetComponents<Component>().Length == 1).Select(t => Path(t) + " [shown]"));
		lines.AddRange(Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => Path(a.transform) + " plays" + (a.mute ? " muted" : "")));
		lines.AddRange(Object.FindObjectsOfType<GUIText>().Select(t => Path(t.transform) + ": " + t.text));
		lines.AddRange(Engine.GuiText.Select(t => "gui: " + t));
		return string.Join("\n", lines);
	}

	internal static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

	// ---------------------------------------------------------------- building blocks

	static GameObject Make(string name, Transform parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent);
		return g;
	}

	static T Add<T>(Transform parent = null, string name = null) where T : Component =>
		Make(name ?? typeof(T).Name, parent).AddComponent<T>();

	static GameObject Prefab(string name, Action<GameObject> setup = null)
	{
		var g = Engine.MakePrefab(new GameObject(name));
		setup?.Invoke(g);
		return g;
	}

	static GameObject[] Prefabs(string name, int count, Action<GameObject, int> setup) =>
		Enumerable.Range(0, count).Select(i => Prefab(name + i, g => setup(g, i))).ToArray();

	static void Set(object o, string field, object value) => o.GetType().GetField(field).SetValue(o, value);

	/// <summary>Gives every unset public object or widget field a blank child (arrays get `count` of
	/// them, or have their empty places filled); fields named as prefabs get objects kept out of the scene.</summary>
	static T Fill<T>(T c, int count = 5) where T : Component
	{
		foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.Name == "target") continue;
			var type = f.FieldType;
			bool prefab = PrefabFields.Contains(f.Name);
			if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
			{
				var array = (Array)f.GetValue(c);
				if (array == null || array.Length == 0) array = Array.CreateInstance(type.GetElementType(), count);
				for (int i = 0; i < array.Length; i++)
					if (array.GetValue(i) == null) array.SetValue(Blank(type.GetElementType(), f.Name + i, c.transform, prefab), i);
				f.SetValue(c, array);
			}
			else if (typeof(Object).IsAssignableFrom(type) && f.GetValue(c) == null)
				f.SetValue(c, Blank(type, f.Name, c.transform, prefab));
		}
		return c;
	}

	static Object Blank(Type type, string name, Transform parent, bool prefab)
	{
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
		var g = prefab ? Prefab(name) : Make(name, parent);
		if (type == typeof(GameObject)) return g;
		return type == typeof(Transform) ? g.transform : g.AddComponent(type);
	}

	/// <summary>The highest row id of a data table.</summary>
	static int Rows(IDictionary table) => table.Keys.Cast<int>().Max();

	// ---------------------------------------------------------------- scenes

	static void Build(string scene)
	{
		switch (scene)
		{
		case "Boot": BuildBoot(); break;
		case "Lobby": Lobby(); break;
		case "4_Shop": Top(); Fill(Add<Shop_EvnetChecker>()); Add<ToBackBtn>().BackScene = "Lobby"; break;
		case "5_Weapon": Weapon(); break;
		case "8_Loading_togame": Loading(null); break;
		case "9_Loading_tolobby": Loading("Lobby"); break;
		case "11_Upgrade": Top(); Add<ToBackBtn>().BackScene = "Lobby"; break;
		case "Equipment": Equipment(); break;
		case "Craft": Craft(); break;
		case "StageSelect": StageSelect(); break;
		case "RewardList": Fill(Add<RewardScene>()).BackScene = "Lobby"; break;
		case "Menu":
			var menu = Add<bMenuScript>();
			menu.Keys = new[] { "Space", "Return" };
			menu.Functions = new[] { "Jump", "Fire" };
			Fill(menu);
			break;
		case "ExampleGUITexture": Fill(Add<bGUITextureExample>(), 2); break;
		case "Example2":
			var joy = Make("MobileJoyBack");
			joy.AddComponent<GUITexture>();
			joy.AddComponent<MobileJoyBack>();
			Add<ShowMiddleScreenText>();
			break;
		default:
			if (scene.StartsWith("InGame_")) Stage();
			else Debug.LogError("No scene named " + scene);
			break;
		}
	}

	static void BuildBoot()
	{
		var root = Make("DontDestroyOnload");
		root.AddComponent<DontDestroyOnload>();
		var t = root.transform;
		Fill(Add<FrameManager>(t));
		Fill(Add<DataBaseScript>(t));
		var effects = Add<EffectManager>(t);
		effects.gameObject.AddComponent<AudioSource>();
		effects.OB_MESSAGE = Prefabs("Message", 7, (g, i) => Fill(g.AddComponent<Label_Message>()));
		Fill(effects, 12);
		Fill(Add<BGM_MANAGER>(t));
		Add<SocialManager>(t);
		Add<RewardManager>(t);
		Fill(Add<DebugManager>(t));
		Fill(Add<FullAD_InGame_LORVOMEX>(t)).InterstitalADMOB = "ingame-interstitial";
		Fill(Add<Map_Manager>(t));
		Fill(Add<Mat_Manager>(t));
		Add<Google_Login>(t);
		var main = Add<Adpopcon_Main>(t);
		main.SdkName = "tapjoy-sdk-key";
		main.PlacementName = "FreeGem";
		// The offerwall pays through SENDGETGOLDOB; the Tapjoy script has a GetGold of its own, so it
		// is kept on its own object, or every offerwall reward would be paid twice.
		var gold = Make("SENDGETGOLDOB", t);
		gold.AddComponent<Adpopcon_Script>();
		var tapjoy = Add<Tapjoy_Script>(t);
		tapjoy.SdkName = main.SdkName;
		tapjoy.PlacementName = main.PlacementName;
		Add<Adpopcon_Listener>(t).SENDGETGOLDOB = gold;
		Add<Store_Tracking>(t);
		Add<fps60>(t);
	}

	static void Top()
	{
		var top = Add<UI_TOPFORM>();
		top.Key_Bool = top.Book_Bool = top.Honor_Bool = true;
		Fill(top);
	}

	static void Lobby()
	{
		Top();
		foreach (var s in Enum.GetValues<Button_ToShop.State_Toshop>()) Add<Button_ToShop>(null, "Button_ToShop_" + s).STATE_IGAWDA = s;
		foreach (var s in Enum.GetValues<Button_ToUpgrade.State_Toshop>()) Add<Button_ToUpgrade>(null, "Button_ToUpgrade_" + s).STATE_IGAWDA = s;
		foreach (var s in new[] { "Equipment", "Craft", "StageSelect", "5_Weapon", "RewardList", "Menu" })
			Add<Button_ToScene>(null, "Button_ToScene_" + s).NEXTSCENE = s;
		Add<WORLDSCORE>();
		Add<BGM_SET>().STATE_BGM_ = BGM_SET.State_BGM.TOLOBBY;
		Add<Out_Banner>();
		var ad = Add<FullAD>();
		ad.PersentAds = 100;
		ad.InterstitalADMOB = "lobby-interstitial";
	}

	static void Loading(string next)
	{
		var loading = Add<loading_togame>();
		loading.Time_Next = 3;
		loading.NextScene = Enumerable.Range(1, StageScenes).Select(i => next ?? "InGame_" + i).ToArray();
		Fill(loading);
		Fill(Add<TipText>());
	}

	/// <summary>One model per weapon id, one effect per attack range, one trail end and animator per weapon type.</summary>
	static WeaponSet Weapons(GameObject holder, bool ingame)
	{
		var set = holder.AddComponent<WeaponSet>();
		set.INGAME = ingame;
		set.WeaponOb = new GameObject[Rows(DataTableManager.Instance.refWeapon) + 1];
		Fill(set, 12);
		return set;
	}

	static void Weapon()
	{
		Top();
		var weapon = Make("WeaponSet");
		Weapons(weapon, false);
		var screen = Add<Weapon_Script>();
		screen.ObejctWeapon = weapon;
		screen.Ob_AD_STAR1 = Make("Ob_AD_STAR1", screen.transform);
		screen.Ob_AD_STAR1.AddComponent<HostActor>();
		screen.Ob_AD_STAR2 = Make("Ob_AD_STAR2", screen.transform);
		screen.Ob_AD_STAR2.AddComponent<HostActor>();
		Fill(screen);
		Fill(Add<UIEF_W_Script>());
	}

	/// <summary>The player model: costume slots (shield, helmet, wing) and skin materials for every row.</summary>
	static GameObject Model(GameObject model)
	{
		var tables = DataTableManager.Instance;
		var costume = model.AddComponent<Custume_Set_Player>();
		costume.Ob_SkinOb = new[] { Rows(tables.refShield), Rows(tables.refHelmet), Rows(tables.refWing) }
			.Select((n, i) => Fill(Add<Set_Custume>(model.transform, "Set_Custume" + i), n).gameObject).ToArray();
		Fill(model.AddComponent<Skin_Set_Player>(), Rows(tables.refSkin));
		return model;
	}

	static void Panel<TPanel, TButton>(GameObject model, string function, int count) where TPanel : Component where TButton : Component
	{
		var panel = Add<TPanel>();
		Set(panel, "PlayerOb", model);
		var ui = Make("UI_OB", panel.transform);
		Set(panel, "UI_OB", ui);
		for (int i = 0; i < count; i++)
		{
			var button = Add<TButton>(ui.transform, typeof(TButton).Name + i);
			Set(button, "Skin_Num", i);
			Set(button, "ActiveSkin", true);
			Set(button, "target", panel.gameObject);
			Set(button, "functionName", function);
			Fill(button);
		}
		Fill(panel);
	}

	static void Equipment()
	{
		var tables = DataTableManager.Instance;
		Top();
		var model = Model(Make("Player_Model"));
		Panel<Skin_ScirptBox, UIButtonMessageSkin>(model, "setskin", Rows(tables.refSkin));
		Panel<Sd_ScirptBox, BTN_SHD>(model, "setsd", Rows(tables.refShield));
		Panel<Helmet_ScirptBox, BTN_HELMET>(model, "setsd", Rows(tables.refHelmet));
		Panel<Wing_ScirptBox, BTN_WING>(model, "setsd", Rows(tables.refWing));
		var armor = Add<Armor_Script>();
		armor.LimitImg = Enumerable.Repeat(5, 8).ToArray();
		Fill(armor, 8);
		for (int i = 0; i < 3; i++)
		{
			var skill = Add<BTN_SKILL>(null, "BTN_SKILL" + i);
			skill.Skin_Num = i;
			skill.ActiveSkin = true;
			Fill(skill);
		}
		Fill(Add<UIEF_A_Script>());
	}

	/// <summary>Each tab holds pages of five slots, for every craft row of that tab.</summary>
	static void Craft()
	{
		Top();
		var craft = Add<Craft_Script>();
		var names = new[] { "INVEN_SKIN", "INVEN_SHIELD", "INVEN_HELMET", "INVEN_WING" };
		int slots = Enumerable.Range(0, 4).Min(t => CraftSlots(t));
		int pages = (slots + 4) / 5;
		craft.UI_INVEN = new GameObject[5];
		for (int t = 0; t < 4; t++)
		{
			var tab = craft.UI_INVEN[t] = Make("UI_INVEN" + t, craft.transform);
			var tabPages = new GameObject[pages];
			for (int p = 0; p < pages; p++)
			{
				tabPages[p] = Make(names[t] + p, tab.transform);
				for (int num = p * 5 + 1; num <= Math.Min(slots, p * 5 + 5); num++)
				{
					var slot = Add<BTN_Craft>(tabPages[p].transform, "BTN_Craft" + t + "_" + num);
					slot.Type = t;
					slot.num = num;
					slot.ACTIVE_BUTTON = true;
					slot.target = craft.gameObject;
					slot.functionName = "toselect";
					Fill(slot);
				}
			}
			Set(craft, names[t], tabPages);
		}
		Fill(craft);
	}

	static int CraftSlots(int tab)
	{
		int n = 0;
		while (DataTableManager.Instance.refCraft.ContainsKey(tab * 100 + n + 1)) n++;
		return n;
	}

	/// <summary>Castle buttons, and for each castle a panel of its ten stage buttons.</summary>
	static void StageSelect()
	{
		var map = Add<SelectMap_New>();
		map.UI_CASTLE = Make("UI_CASTLE", map.transform);
		map.UI_STAGE = new GameObject[Castles];
		for (int c = 0; c < Castles; c++)
		{
			var castle = Add<BTN_MS_Castle>(map.UI_CASTLE.transform, "BTN_MS_Castle" + c);
			castle.Stage_Num = c;
			castle.target = map.gameObject;
			castle.functionName = "SelectCastle";
			castle.StarOb = Make("StarOb", castle.transform);
			castle.StarOb.AddComponent<HostActor>();
			Fill(castle);
			var name = Add<Label_MapName>(castle.transform);
			name.NumMap = c;
			Fill(name);
			map.UI_STAGE[c] = Make("UI_STAGE" + c, map.transform);
			for (int s = c * 10 + 1; s <= c * 10 + 10; s++)
			{
				var stage = Add<BTN_STAGE_N>(map.UI_STAGE[c].transform, "BTN_STAGE_N" + s);
				stage.Stage_Num = s;
				stage.target = map.gameObject;
				stage.functionName = "SelectStage";
				Fill(stage);
			}
		}
		Fill(map);
	}

	/// <summary>The stage: the player and its named points, the managers with their prefabs, the HUD
	/// and a level design of three waves for every stage there is.</summary>
	static void Stage()
	{
		var camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var player = Make("Player");
		player.tag = "Player";
		player.AddComponent<HostActor>();
		Weapons(player, true);
		Model(player);
		var pos = Make("PlayerPos", player.transform);
		Make("Player_Sd_Pos", player.transform);

		var effects = Add<IngameEffectManager>();
		effects.gameObject.AddComponent<AudioSource>();
		effects.OB_EF = Prefabs("OB_EF", 10, (g, i) =>
		{
			g.AddComponent<AudioSource>();
			g.AddComponent<EFFECT_GAME>();
			g.AddComponent<Ef_Play_ingame>().SFXNUM = i;
		});
		effects.EF_SLASH = Prefabs("EF_SLASH", 12, (g, i) => g.AddComponent<Billboard>().ONCE_BILL = true);
		Fill(effects, 12);

		var items = Add<InGame_ItemManager>();
		items.ItemObject = Prefabs("Item", 13, (g, i) => // gold 1/10/100, then materials 1 to 10
		{
			var box = g.AddComponent<Item_Box>();
			box.ItemType = i < 3 ? 0 : 1;
			box.ItemNum = i < 3 ? i : i - 2;
			box.timer = 0.2f;
		});
		items.SkillObject = new[] {
			Prefab("Skill0"),
			Prefab("Skill_Shield", g => Fill(g.AddComponent<Skill_Shield>()).DesTime = 5),
			Prefab("Skill_Shield2", g => Fill(g.AddComponent<Skill_Shield2>()).DesTime = 5),
			Prefab("Slash_All", g => g.AddComponent<Slash_All>()),
			Prefab("Skill_Passive", g => Passive(g)) };
		items.SkillObject_Hitted = Prefabs("Hitted", 12, (g, i) => Passive(g));
		items.SkillObject_Attacked = Prefabs("Attacked", 12, (g, i) => Passive(g));
		Fill(items);

		var game = Add<GameScript>();
		game.JS_Object = player;
		game.JS_PlayerOb = player;
		Fill(game);
		game.UI_CLEAR_1.SetActive(false); // the clear and defeat banners wait for their coroutines
		game.UI_OVER_1.SetActive(false);
		var hud = Add<Game_Script>();
		hud.PlayerObPos = pos;
		hud.PlayerOb = player;
		hud.Float_Skill_Stream = new float[4];
		hud.Float_Skill = new float[4];
		Fill(hud);

		var enemy = Prefab("Enemy", g => g.AddComponent<HostActor>());
		var maps = Add<InGame_MapManager>();
		maps.LevelDesign = Enumerable.Range(0, Map_Manager.instance.MaxStageNumber + 1).Select(s => new InGame_MapManager.EnemyManager {
			STAGENAME = "Stage " + s,
			EnemyLv = s,
			EnemyW = Enumerable.Range(1, 3).Select(w => new InGame_MapManager.EnemyWave {
				WAVENAME = "Wave " + w,
				EnemyOb = Enumerable.Repeat(enemy, w).ToArray() }).ToArray() }).ToArray();
		Fill(maps, 3);

		var bgm = Add<InGameBgm>();
		bgm.thisaudio = bgm.gameObject.AddComponent<AudioSource>();
		Fill(Add<Label_Ingame_Stage_>());
		Fill(Add<Player_Lv_Ingame_Label>());
		var ads = Add<UnityAds_InGame>();
		ads.PersentAD = 100;
		ads.AD_ID = "ingame-video";
		Fill(ads);
		// The clear panel holds its results, its Next button and the free-gold button.
		foreach (var g in new[] { game.NextBtn, game.Ob_Event, game.Ob_Bonus, ads.FREEGOLDOB }.Concat(game.OB_C_GETITEM))
			g.transform.SetParent(game.UI_CLEAR.transform);
		for (int i = 0; i < game.OB_C_GETITEM.Length; i++)
		{
			game.Label_C_GETITEM[i].transform.SetParent(game.OB_C_GETITEM[i].transform);
			game.Sprite_C_GETITEM[i].transform.SetParent(game.OB_C_GETITEM[i].transform);
		}
		Add<BGM_SET>().STATE_BGM_ = BGM_SET.State_BGM.TOGAME;
		Add<Hide_Banner>();
	}

	static void Passive(GameObject g)
	{
		var passive = g.AddComponent<Skill_Passive>();
		passive.Persent = 100;
		Fill(passive, 1);
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Boot();
		Console.WriteLine(Host.Help);
		IEnumerable<string> lines = args.Length > 0 ? args : Lines();
		foreach (var line in lines)
		{
			if (line.Trim() == "quit") break;
			string output = Host.Do(line);
			if (output != "") Console.WriteLine(output);
		}
	}

	static IEnumerable<string> Lines()
	{
		for (string line; (line = Console.ReadLine()) != null;) yield return line;
	}
}
