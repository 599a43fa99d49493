using UnityEngine;

/// <summary>
/// Shared store of effect clips and prefabs, reached through a static instance that is set in
/// Start. PlayAudioEffect plays a clip on this object's AudioSource unless "effectoff" is nonzero.
/// </summary>
public class IngameEffectManager : MonoBehaviour {

    public AudioClip[] SFX_EF;
    public GameObject[] OB_EF;
    public GameObject[] DAMAGETEXT_EF;

    public GameObject[] EF_SLASH;

    public static IngameEffectManager instance;

	// Use this for initialization
	void Start () {
        instance = this;
	}

    public void PlayAudioEffect(int SFXNUM)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            // SFXNUM must index SFX_EF. PlayOneShot lets several effects overlap on one source.
            GetComponent<AudioSource>().PlayOneShot(SFX_EF[SFXNUM]);
        }
    }


}
