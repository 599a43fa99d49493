/*
 * Picks one of the language entries 110 to 114 at random and shows it as the tip.
 */
using UnityEngine;

public class TipText : MonoBehaviour
{
    public UILabel Label_TipText;
    public int TipTextNumber;

    void Start()
    {
        int RanMessage = Random.Range(110, 115);
        Label_TipText.text = DataTableManager.Instance.GetLanguageData(RanMessage);
    }
}
