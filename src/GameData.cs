/// <summary>
/// Everything the save keeps. A new GameData is a new game: level 1, holding weapon 1 in the
/// equipped slot 0.
/// </summary>
public class GameData
{
	public int gold;
	public int gem;
	public int Sliver_Key;
	public int Gold_Key;
	public int Normal_Book;
	public int Rare_Book;
	public int B_Honor;

	public int playerLevel = 1;
	public int playerExp;
	public int PotionHave;

	//best stage cleared, one per difficulty
	public int Maxstageclear;
	public int Maxstageclear_normal;
	public int Maxstageclear_hard;
	public int Maxstageclear_hell;
	public int Maxstageclear_firehell;

	public int[] material = new int[100];
	//weapon id and level per bag slot, 0 is an empty slot, slot 0 is equipped
	public int[] WeaponHave = new int[100];
	public int[] WeaponLv = new int[100];
	public int[] SkillEquip = new int[3];
	public int[] ArmorLv = new int[8];

	//costumes by shop index
	public bool[] SkinHave = new bool[20];
	public bool[] ShieldHave = new bool[20];
	public bool[] HelmetHave = new bool[20];
	public bool[] WingHave = new bool[20];
	public int[] ShieldLv = new int[20];
	public int[] HelmetLv = new int[20];
	public int[] WingLv = new int[20];

	public GameData()
	{
		WeaponHave[0] = 1;
	}
}
