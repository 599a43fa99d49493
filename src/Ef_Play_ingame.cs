/*
 * Plays the shared effect clip at index SFXNUM through IngameEffectManager as soon as this object
 * wakes.
 */
using UnityEngine;

public class Ef_Play_ingame : MonoBehaviour {
    public int SFXNUM;
    void Awake()
    {
        IngameEffectManager.instance.PlayAudioEffect(SFXNUM);
    }
}
