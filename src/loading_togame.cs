/*
 * Shows a timed loading bar, then loads a scene chosen from the saved stage number. Start resets
 * the time scale and the bgm preference. Update adds frame time to streamtime and moves the
 * slider. Once Time_Next seconds have passed, it calls SetSceneName one time, guarded by
 * boolscene.
 */
using UnityEngine;

public class loading_togame : MonoBehaviour
{
    float streamtime;
    public int Time_Next;
    public string[] NextScene;
    bool boolscene;
    public UISlider persent_bar;

    void Start()
    {
        // streamtime grows by Time.deltaTime, which stays at zero while the time scale is 0.
        // Resetting the scale here lets the timer advance.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("bgm", 0);
        streamtime = 0;
        boolscene = true;
    }

    void Update()
    {
        streamtime += Time.deltaTime;

        if (streamtime >= Time_Next && boolscene)
        {
            SetSceneName();
            // Clearing the flag stops a second scene load on later frames, while the timer keeps
            // running.
            boolscene = false;
        }
        // Example: with Time_Next set to 3, the bar is at 0.5 after 1.5 seconds.
        persent_bar.value = streamtime / Time_Next;
    }

    void SetSceneName()
    {
        // Stages map to scenes in blocks of ten: 1 to 10 use NextScene[0], 11 to 20 use
        // NextScene[1], and so on up to 141 to 150 using NextScene[14]. GetInt returns 0 for a
        // missing key, which also falls into the first block. Example: stage 35 loads
        // NextScene[3].
        int Stage_ = PlayerPrefs.GetInt("STAGE");

        string CurrentScene = string.Empty;
        if (Stage_ <= 10)
        {
            CurrentScene = NextScene[0];
        }
        else if (Stage_ > 10 && Stage_ <= 20)
        {
            CurrentScene = NextScene[1];
        }
        else if (Stage_ > 20 && Stage_ <= 30)
        {
            CurrentScene = NextScene[2];
        }
        else if (Stage_ > 30 && Stage_ <= 40)
        {
            CurrentScene = NextScene[3];
        }
        else if (Stage_ > 40 && Stage_ <= 50)
        {
            CurrentScene = NextScene[4];
        }
        else if (Stage_ > 50 && Stage_ <= 60)
        {
            CurrentScene = NextScene[5];
        }
        else if (Stage_ > 60 && Stage_ <= 70)
        {
            CurrentScene = NextScene[6];
        }
        else if (Stage_ > 70 && Stage_ <= 80)
        {
            CurrentScene = NextScene[7];
        }
        else if (Stage_ > 80 && Stage_ <= 90)
        {
            CurrentScene = NextScene[8];
        }
        else if (Stage_ > 90 && Stage_ <= 100)
        {
            CurrentScene = NextScene[9];
        }
        else if (Stage_ > 100 && Stage_ <= 110)
        {
            CurrentScene = NextScene[10];
        }
        else if (Stage_ > 110 && Stage_ <= 120)
        {
            CurrentScene = NextScene[11];
        }
        else if (Stage_ > 120 && Stage_ <= 130)
        {
            CurrentScene = NextScene[12];
        }
        else if (Stage_ > 130 && Stage_ <= 140)
        {
            CurrentScene = NextScene[13];
        }
        else if (Stage_ > 140 && Stage_ <= 150)
        {
            CurrentScene = NextScene[14];
        }
        Application.LoadLevel(CurrentScene);
    }
}
