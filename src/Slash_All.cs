/*
 * A one-shot spawner that creates the slash effect chosen by the static GameScript.EF_TYPE at its
 * own pose, then destroys itself.
 */
using UnityEngine;

public class Slash_All : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        SetSlash();
    }
	
    void SetSlash()
    {
        Instantiate(IngameEffectManager.instance.EF_SLASH[GameScript.EF_TYPE], transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
