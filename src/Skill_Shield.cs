/*
 * A shield that attaches to the object named "Player_Sd_Pos" at its origin with unit local scale
 * and destroys itself after DesTime seconds. While alive it destroys each "EnemyAttack" object it
 * touches and spawns FX_HIT at that object's position.
 */
using UnityEngine;

public class Skill_Shield : MonoBehaviour {

    public float DesTime;

    GameObject ob_playerpos;
    public GameObject FX_HIT;

    void Start()
    {
        ob_playerpos = GameObject.Find("Player_Sd_Pos");

        // SetParent keeps the world pose by default, so local position and scale are reset
        // afterwards to centre the shield on its anchor.
        transform.SetParent(ob_playerpos.transform);

        transform.localPosition = new Vector3(0, 0, 0);
        transform.localScale = new Vector3(1, 1, 1);

        Destroy(gameObject, DesTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag=="EnemyAttack")
        {
            Instantiate(FX_HIT, other.transform.position, transform.rotation);
            Destroy(other.gameObject);
        }   
    }

}
