/*
 * Holds the background music source behind a static instance set in Start. It starts playback
 * muted or unmuted according to the "bgmoff" preference, and OFFBGM mutes without stopping.
 */
using UnityEngine;

public class InGameBgm : MonoBehaviour {

    public AudioSource thisaudio;
    public static InGameBgm instance;

	// Use this for initialization
	void Start () {
        instance = this;
        SetBgm();
	}

    public void OFFBGM()
    {
        thisaudio.mute = true;
    }

    public void SetBgm()
    {
        if (PlayerPrefs.GetInt("bgmoff") == 0)
        {
            // Playback starts in both branches and only the mute state differs, so the clip runs
            // even while silent.
            thisaudio.Play();
            thisaudio.mute = false;
        }
        else
        {
            thisaudio.Play();
            thisaudio.mute = true;
        }
    }

}
