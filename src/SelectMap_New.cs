using UnityEngine;

/// <summary>
/// Stage select. Castle buttons (BTN_MS_Castle) send SelectCastle with their castle number,
/// stage buttons (BTN_STAGE_N) send SelectStage with their stage number, the difficulty
/// buttons send SelectDifficult with 0 (easy) to 4 (fire hell). Castle n holds stages
/// n*10+1 to n*10+10, shown by UI_STAGE[n].
/// </summary>
public class SelectMap_New : MonoBehaviour
{
	public static SelectMap_New instance;
	public static int Difficult_Int;

	public int MAPNUM;
	public GameObject UI_CASTLE;
	public GameObject[] UI_STAGE;
	public UISprite[] Sprite_Difficult;

	/// <summary>
	/// Opens on the difficulty and the castle of the stage played last.
	/// </summary>
	void Awake()
	{
		instance = this;
		Difficult_Int = PlayerPrefs.GetInt("DIFFICULT");
		MAPNUM = (PlayerPrefs.GetInt("STAGE") - 1) / 10;
	}

	void Start()
	{
		SetUI();
	}

	void SetUI()
	{
		for (int i = 0; i < UI_STAGE.Length; i++)
		{
			UI_STAGE[i].SetActive(false);
		}
		UI_STAGE[MAPNUM].SetActive(true);

		for (int i = 0; i < Sprite_Difficult.Length; i++)
		{
			Sprite_Difficult[i].color = Color.white;
		}
		Sprite_Difficult[Difficult_Int].color = Color.green;
	}

	void SelectCastle(int castlenum)
	{
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
		MAPNUM = castlenum;
		UI_CASTLE.SetActive(false);
		UI_CASTLE.SetActive(true);
		SetUI();
	}

	/// <summary>
	/// Re-enabling the panels makes the castle and stage buttons redraw for the new difficulty.
	/// </summary>
	void SelectDifficult(int difficult)
	{
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
		Difficult_Int = difficult;
		UI_CASTLE.SetActive(false);
		UI_CASTLE.SetActive(true);
		UI_STAGE[MAPNUM].SetActive(false);
		SetUI();
	}

	void SelectStage(int stagenum)
	{
		EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
		PlayerPrefs.SetInt("STAGE", stagenum);
		PlayerPrefs.SetInt("DIFFICULT", Difficult_Int);
		PlayerPrefs.SetInt("MODE", 0);
		Application.LoadLevel("8_Loading_togame");
	}
}
