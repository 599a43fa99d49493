/*
 * On enable in mode 0, shows the difficulty name from the language table in a matching colour and
 * the stage as "chapter-level". In other modes both labels are cleared.
 */
using UnityEngine;

public class Label_Ingame_Stage_ : MonoBehaviour {

    public UILabel Label_Stage;
    public UILabel Label_Diffi;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("MODE") == 0)
        {
            int difficult = PlayerPrefs.GetInt("DIFFICULT");

            // A difficulty outside 0–4 leaves the label's previous text and colour unchanged.
            switch (difficult)
            {
                case 0:
                    Label_Diffi.text = string.Empty + DataTableManager.Instance.GetLanguageData(97);
                    Label_Diffi.color = Color.green;
                    break;
                case 1:
                    Label_Diffi.text = string.Empty + DataTableManager.Instance.GetLanguageData(98);
                    Label_Diffi.color = Color.yellow;
                    break;
                case 2:
                    Label_Diffi.text = string.Empty + DataTableManager.Instance.GetLanguageData(99);
                    Label_Diffi.color = Color.red;
                    break;
                case 3:
                    Label_Diffi.text = string.Empty + DataTableManager.Instance.GetLanguageData(123);
                    Label_Diffi.color = Color.cyan;
                    break;
                case 4:
                    Label_Diffi.text = string.Empty + DataTableManager.Instance.GetLanguageData(124);
                    Label_Diffi.color = Color.magenta;
                    break;
            }

            int stage = PlayerPrefs.GetInt("STAGE");
            // Example: stage 13 gives 23 / 10 = 2 and 23 % 10 = 3, so the label reads "2-3".
            string S1 = (stage+10) / 10 + string.Empty;
            string S2 = (stage+10) % 10 + string.Empty;

            // Multiples of ten would otherwise show level 0 of the next chapter. Here stage 20
            // becomes "2-10" and stage 10 becomes "1-10". Stage 0 becomes "0-10".
            if (stage % 10 == 0)
            {
                S1 = string.Empty + stage / 10;
                S2 = "10";
            }
            else
            {

            }

            Label_Stage.text = S1 + "-" + S2;
        }
        else
        {
            Label_Stage.text = string.Empty;
            Label_Diffi.text = string.Empty;
        }
    }
 }
