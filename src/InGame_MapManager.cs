using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one stage as a series of enemy waves. Awake stores the static instance and difficulty.
/// Start reads the stage index, totals every enemy in all its waves as the clear goal and spawns
/// wave 0. Each enemy is given a level and this object. Enemies report deaths through KillMon,
/// which counts them and, once a wave is finished, schedules the next wave after a delay and a
/// system message. Update checks every frame for the whole stage being cleared, starting the clear
/// sequence once, and refreshes the wave labels.
/// </summary>
public class InGame_MapManager : MonoBehaviour {

    public static InGame_MapManager instance;

    public UILabel Label_Goal;
    public UILabel Label_WaveNum;

    public GameObject StartPosition;
    public GameObject[] EnemyPosition;
    public int GoalMonsterNumber;
    /// <summary>
    /// Static, so it is shared by all instances; Start resets it for each stage.
    /// </summary>
    public static int KilledMonster;

    /// <summary>
    /// Indexed by the saved "STAGE" value, which must be a valid index.
    /// </summary>
    public EnemyManager[] LevelDesign;

    public int NowStage;
    bool GameClear;

    int MaxWave;

    public int WaveNumber;
    public int WaveGoal;
    public int WaveKill;

    public int Difficult_Int;

    /// <summary>
    /// One wave; each prefab spawns one enemy, so the array length is that wave's kill goal.
    /// </summary>
    [System.Serializable]
    public class EnemyWave
    {
        public string WAVENAME;
        public GameObject[] EnemyOb;
    }

    /// <summary>
    /// One stage: a base enemy level plus its waves in play order.
    /// </summary>
    [System.Serializable]
    public class EnemyManager
    {
        public string STAGENAME;
        public int EnemyLv;
        public EnemyWave[] EnemyW;
    }

    void Awake()
    {
        instance = this;
        Difficult_Int = PlayerPrefs.GetInt("DIFFICULT");
    }

	// Use this for initialization
	void Start () {
        NowStage = PlayerPrefs.GetInt("STAGE");
        WaveNumber = 0;
        CalGoalMonsterNum();
        KilledMonster = 0;
        GameClear = false;

        GenerateStage();
        Debug.Log("STAGE "+NowStage+" START!");
	}

    void GETGOLD(int GETGOLDNUM)
    {
        GameScript.GetGold += GETGOLDNUM;
    }

    void GETEXP(int GETEXPNUM)
    {
        GameScript.GetExp += GETEXPNUM;
    }

    void GenerateStage()
    {
        GenerateEnemy(NowStage, 0);
    }

    void GenerateEnemy(int stage_, int wavenum_)
    {
        // Recomputed on every spawn from the stage's wave count.
        MaxWave = LevelDesign[stage_].EnemyW.Length;

        WaveGoal = LevelDesign[stage_].EnemyW[wavenum_].EnemyOb.Length;
        WaveNumber = wavenum_;
        // Reset here, so kills are counted per wave from the moment the wave spawns.
        WaveKill = 0;

        int ENEMYLV = LevelDesign[stage_].EnemyLv;

        // Adds the difficulty bonus to the stage's base level; for example base 5 at difficulty 2
        // gives 35. Values outside 0–4 add nothing.
        switch (Difficult_Int)
        {
            case 0:
                ENEMYLV = ENEMYLV + 0;
                break;
            case 1:
                ENEMYLV = ENEMYLV + 10;
                break;
            case 2:
                ENEMYLV = ENEMYLV + 30;
                break;
            case 3:
                ENEMYLV = ENEMYLV + 40;
                break;
            case 4:
                ENEMYLV = ENEMYLV + 60;
                break;
        }
       

        for (int i = 0; i < LevelDesign[stage_].EnemyW[wavenum_].EnemyOb.Length; i++)
        {
            // The integer Random.Range excludes its max, so the index lies in [0, Length);
            // EnemyPosition must not be empty.
            int randpos = Random.Range(0, EnemyPosition.Length);

            // A random offset of up to one unit on x and z, so enemies sharing a spawn point do
            // not stack exactly.
            Vector3 randpos2 = new Vector3(Random.Range(-1.0f, 1.0f), 0, Random.Range(-1.0f, 1.0f));

            GameObject eob = Instantiate(LevelDesign[stage_].EnemyW[wavenum_].EnemyOb[i], EnemyPosition[randpos].transform.position+randpos2, transform.rotation) as GameObject;
            // DontRequireReceiver lets prefabs without GIVELV or GIVEOB_ spawn without errors.
            // GIVEOB_ hands the enemy this manager's object.
            eob.SendMessage("GIVELV", ENEMYLV, SendMessageOptions.DontRequireReceiver);
            eob.SendMessage("GIVEOB_", gameObject, SendMessageOptions.DontRequireReceiver);

           
        }
    }

    void CheckWaveClear()
    {
        // Example: a wave of 3 is done when WaveKill reaches 3. With MaxWave 4 and WaveNumber 1, 4
        // > 2, so wave 2 is scheduled. On the last wave this only logs, and finishing the stage is
        // left to CheckGameClear.
        if (WaveGoal <= WaveKill)
        {
            if (MaxWave > WaveNumber + 1)
            {
                // Incremented before the coroutine starts, so its message and spawn both use the
                // new wave.
                WaveNumber++;
                StartCoroutine("WaitMakeMon");
            }
            else
            {
                Debug.Log("CLEAR");
            }
        }
        else
        {

        }
    }


    IEnumerator WaitMakeMon()
    {
        yield return new WaitForSeconds(2.0f);
        // Shows the 1-based wave number followed by language entry 170. The spawn comes 4 s after
        // the wave was cleared in total.
        EffectManager.instance.SystemMessage(WaveNumber+1+" "+DataTableManager.Instance.GetLanguageData(170),5);
        yield return new WaitForSeconds(2.0f);
        GenerateEnemy(NowStage, WaveNumber);
    }

    public void KillMon()
    {
       
        KilledMonster++;
        WaveKill++;
        CheckWaveClear();
    }

    void CalGoalMonsterNum()
    {
        // Counts every prefab in every wave; for example waves of 3, 4 and 5 give 12.
        GoalMonsterNumber = 0;
        int demonster = 0;

        for (int i = 0; i < LevelDesign[NowStage].EnemyW.Length; i++)
        {
            for (int j = 0; j < LevelDesign[NowStage].EnemyW[i].EnemyOb.Length; j++)
            {
                demonster++;
            }
        }

        GoalMonsterNumber = demonster;

        Debug.Log("GOAL = " + GoalMonsterNumber);
    }

    void Update()
    {
        CheckGameClear();

        Label_Goal.text = WaveKill + " / " + WaveGoal;
        // Displays the wave as 1-based out of MaxWave.
        Label_WaveNum.text = "WAVE " + (WaveNumber + 1) + "/" + (MaxWave);
    }

    void CheckGameClear()
    {
        if (GoalMonsterNumber <= KilledMonster)
        {
            // The flag makes the coroutine start only once, even though Update calls this every
            // frame.
            if (GameClear == false)
            {
                StartCoroutine("Game_Clear");
                GameClear = true;
            }
        }
    }

	/// <summary>
	/// Calls toclear after 1 s, then sets GameState to 10 after another 5 s.
	/// </summary>
	IEnumerator Game_Clear () {
        yield return new WaitForSeconds(1.0f);
        GameScript.instance.toclear();
        yield return new WaitForSeconds(5.0f);
        GameScript.GameState = 10;
	}


    /// <summary>
    /// Array layout: [0..2] is the position and [3] is the item index, truncated by the cast. For
    /// example {3, 0, 5, 1} spawns ItemObject[1] at (3, 2, 5), raised by 2 on y.
    /// </summary>
    public void OutItemMake(float[] get_pos_goldnum)
    {
        Vector3 mdpos;

        mdpos.x = get_pos_goldnum[0];
        mdpos.y = get_pos_goldnum[1]+2;
        mdpos.z = get_pos_goldnum[2];

        int mdnum = (int)get_pos_goldnum[3];

        Instantiate(InGame_ItemManager.instance.ItemObject[mdnum], mdpos, transform.rotation);
    }
}
