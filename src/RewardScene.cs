/*
 * Keeps a log of the ten most recent messages and shows it in two ways. RewardManager survives
 * scene loads and restores the log from PlayerPrefs in Start. Each GetData call pushes a
 * timestamped entry to the front, drops the oldest and writes all ten back. OnGUI draws the log on
 * screen while ShowText is set. RewardScene copies the ten entries into its labels when it starts
 * and returns to BackScene on Escape, so a RewardManager must already have run its Start.
 */
using UnityEngine;

public class RewardManager : MonoBehaviour
{
    #region //−싱글톤−//
    public static RewardManager instance;

    //----------------------------------------------------------------//
    #endregion

    public bool ShowText = false;
    /// <summary>
    /// Index 0 holds the newest entry and 9 the oldest. The length must stay 10 to match the fixed
    /// indices and PlayerPrefs keys used below.
    /// </summary>
    public string[] DebugText = new string[10];
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
        // Other scripts read this static, so they must not use it before this Start has run.
        instance = this;
        LoadDataIn_PP();
    }
    
    void OnGUI()
    {
        if (ShowText)
        {
            // Rows sit 20 pixels apart from y 100 to y 280, with the newest entry at the top.
            GUI.Label(new Rect(50, 100, Screen.width, 20), DebugText[0]);
            GUI.Label(new Rect(50, 120, Screen.width, 20), DebugText[1]);
            GUI.Label(new Rect(50, 140, Screen.width, 20), DebugText[2]);
            GUI.Label(new Rect(50, 160, Screen.width, 20), DebugText[3]);
            GUI.Label(new Rect(50, 180, Screen.width, 20), DebugText[4]);
            GUI.Label(new Rect(50, 200, Screen.width, 20), DebugText[5]);
            GUI.Label(new Rect(50, 220, Screen.width, 20), DebugText[6]);
            GUI.Label(new Rect(50, 240, Screen.width, 20), DebugText[7]);
            GUI.Label(new Rect(50, 260, Screen.width, 20), DebugText[8]);
            GUI.Label(new Rect(50, 280, Screen.width, 20), DebugText[9]);
        }
    }

    public void GetData(string Datastring)
    {
        // Copying from the end downward moves each entry before it is overwritten. Example: after
        // GetData("x"), the old entry 0 becomes entry 1, the old entry 9 is lost, and entry 0
        // becomes the current time in parentheses followed by x.
        DebugText[9] = DebugText[8];
        DebugText[8] = DebugText[7];
        DebugText[7] = DebugText[6];
        DebugText[6] = DebugText[5];
        DebugText[5] = DebugText[4];
        DebugText[4] = DebugText[3];
        DebugText[3] = DebugText[2];
        DebugText[2] = DebugText[1];
        DebugText[1] = DebugText[0];
        DebugText[0] = "(" + System.DateTime.Now + ") "+Datastring;
        SaveDataIn_PP();
    }

    void SaveDataIn_PP()
    {
        PlayerPrefs.SetString("RM_01", DebugText[0]);
        PlayerPrefs.SetString("RM_02", DebugText[1]);
        PlayerPrefs.SetString("RM_03", DebugText[2]);
        PlayerPrefs.SetString("RM_04", DebugText[3]);
        PlayerPrefs.SetString("RM_05", DebugText[4]);
        PlayerPrefs.SetString("RM_06", DebugText[5]);
        PlayerPrefs.SetString("RM_07", DebugText[6]);
        PlayerPrefs.SetString("RM_08", DebugText[7]);
        PlayerPrefs.SetString("RM_09", DebugText[8]);
        PlayerPrefs.SetString("RM_10", DebugText[9]);
    }

    void LoadDataIn_PP()
    {
        // Keys RM_01 to RM_10 map to indices 0 to 9, the same pairing that SaveDataIn_PP writes.
        DebugText[0] = PlayerPrefs.GetString("RM_01");
        DebugText[1] = PlayerPrefs.GetString("RM_02");
        DebugText[2] = PlayerPrefs.GetString("RM_03");
        DebugText[3] = PlayerPrefs.GetString("RM_04");
        DebugText[4] = PlayerPrefs.GetString("RM_05");
        DebugText[5] = PlayerPrefs.GetString("RM_06");
        DebugText[6] = PlayerPrefs.GetString("RM_07");
        DebugText[7] = PlayerPrefs.GetString("RM_08");
        DebugText[8] = PlayerPrefs.GetString("RM_09");
        DebugText[9] = PlayerPrefs.GetString("RM_10");
    }
}

public class RewardScene : MonoBehaviour
{
    public string BackScene;
    string[] REWARDSTRING = new string[10];
    public UILabel[] Label_Reard = new UILabel[10];
    // Use this for initialization
    void Start()
    {
        SetUI();
    }

    void SetUI()
    {
        // Copies all ten entries in order, so label 0 shows the newest message.
        for (int i = 0; i < 10; i++)
        {
            REWARDSTRING[i] = RewardManager.instance.DebugText[i];
            Label_Reard[i].text = "" + REWARDSTRING[i];
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(BackScene);
        }
    }

    void Toback()
    {
        // This only clears the overlay flag and leaves the current scene as it is.
        RewardManager.instance.ShowText = false;
    }
}
