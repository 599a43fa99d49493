/*
 * Attaches to "Player_Sd_Pos" at its origin with unit local scale and destroys itself after
 * DesTime seconds, like Skill_Shield. When an "EnemyAttack" object enters its trigger, that object
 * is left as it is.
 */
using UnityEngine;

public class Skill_Shield2 : MonoBehaviour {

    public float DesTime;

    GameObject ob_playerpos;
    public GameObject FX_HIT;

    void Start()
    {
        ob_playerpos = GameObject.Find("Player_Sd_Pos");

        transform.SetParent(ob_playerpos.transform);

        transform.localPosition = new Vector3(0, 0, 0);
        transform.localScale = new Vector3(1, 1, 1);

        // The lifetime countdown begins in Start, once the shield has been attached.
        Destroy(gameObject, DesTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag=="EnemyAttack")
        {
        }   
    }

}
