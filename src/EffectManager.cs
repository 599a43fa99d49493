using UnityEngine;

/// <summary>
/// Menu sounds and system messages. SFX: 0 click, 1 success, 2 refusal, then the screens' own
/// (4 upgrade done, 5 forge, 7 forge end, 9 break). OB_MESSAGE: one message prefab (with a
/// Label_Message) per message kind the callers pass: 1 done, 2 refused, 4 upgrade result,
/// 5 wave, 6 gold.
/// </summary>
public class EffectManager : MonoBehaviour
{
	public static EffectManager instance;

	public AudioClip[] SFX;
	public GameObject[] OB_MESSAGE;
	public float MessageTime = 2f;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Any nonzero effectoff mutes; an unset key reads 0.
	/// </summary>
	public void AudioPlay(int SFXNUM)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(SFX[SFXNUM]);
		}
	}

	public void AudioPlay(AUDIOFILE SFXFILE)
	{
		AudioPlay((int)SFXFILE);
	}

	public void SystemMessage(string message, int messagetype)
	{
		GameObject messageob = Instantiate(OB_MESSAGE[messagetype]);
		messageob.GetComponent<Label_Message>().SetLabelMessage(message);
		Destroy(messageob, MessageTime);
	}

	//0 gold, 1 gems
	public void MakeNotenough(int moneytype)
	{
		switch (moneytype)
		{
		case 0:
			SystemMessage(DataTableManager.Instance.GetLanguageData(164), 2);
			break;
		case 1:
			SystemMessage(DataTableManager.Instance.GetLanguageData(165), 2);
			break;
		}
	}

	public void SystemMessage_KeyGet(int silver, int gold)
	{
		string message = DataTableManager.Instance.GetLanguageData(166) + " +" + silver + "  " + DataTableManager.Instance.GetLanguageData(167) + " +" + gold;
		SystemMessage(message, 1);
	}
}
