/*
 * Mutes this object's AudioSource on Awake when the "effectoff" preference is nonzero. A missing
 * key reads as 0, so sound is on.
 */
using UnityEngine;

public class EFFECT_GAME : MonoBehaviour {

    AudioSource thisaudio;

    void Awake()
    {
        thisaudio = GetComponent<AudioSource>();

        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            thisaudio.mute = false;
        }
        else
        {
            thisaudio.mute = true;
        }
    }
}
