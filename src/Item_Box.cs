/*
 * A dropped pickup that flies toward the object named "PlayerPos" and is collected on contact.
 * With EVERY_MAG it homes in from the start. Otherwise homing begins after 5 s, or earlier when
 * the pickup enters a "Mag" trigger. All triggers are ignored for the first 1.5 s. Touching
 * "ItemEatBox" grants gold for type 0 or an item count for type 1, then spawns an effect, plays a
 * sound and destroys the pickup.
 */
using UnityEngine;
using System.Collections;

public class Item_Box : MonoBehaviour {

    /* itemtype== 0   => gold make */
    /* itemtype== 1   => item eat */

    public int ItemType;
    public int ItemNum;
    /// <summary>
    /// The Lerp fraction applied each frame, not a duration; 0.1 covers 10% of the remaining
    /// distance per frame, so speed depends on frame rate.
    /// </summary>
    public float timer;

    bool magnet;

    GameObject playerob;

    public bool EVERY_MAG;
    /// <summary>
    /// Stays false until ColliderOn finishes, which blocks both the "Mag" and the collection
    /// triggers.
    /// </summary>
    bool ACTIVE_THIS;

    Vector3 pos = new Vector3(0, 0, 0);

    void Awake()
    {
        // Looked up by name once. It must exist before homing starts, or Update will dereference
        // null.
        playerob = GameObject.Find("PlayerPos");
        if (EVERY_MAG == false)
        {
            magnet = false;
        }
        else
        {
            magnet = true;
        }
        StartCoroutine("ColliderOn");
        StartCoroutine("WaitGetItem");
    }

    IEnumerator WaitGetItem()
    {
        yield return new WaitForSeconds(5.0f);
        magnet = true;
    }

    IEnumerator ColliderOn()
    {
        yield return new WaitForSeconds(1.5f);
        ACTIVE_THIS = true;
    }

    void Update()
    {
        if (magnet == true)
        {
            pos = playerob.transform.position;
            transform.position = Vector3.Lerp(gameObject.transform.position, pos, timer);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (ACTIVE_THIS)
        {
            if (other.tag == "Mag")
            {
                magnet = true;
            }

            if (other.tag == "ItemEatBox")
            {
                if (ItemType == 0)
                {
                    // ItemNum 0, 1 and 2 give 1, 10 and 100 gold. Any other value gives no gold
                    // but still plays the effect and destroys the pickup.
                    if (ItemNum == 0)
                    {
                        GameScript.GetGold++;
                    }
                    else if (ItemNum == 1)
                    {
                        GameScript.GetGold += 10;
                    }
                    else if (ItemNum == 2)
                    {
                        GameScript.GetGold += 100;
                    }
                    Instantiate(IngameEffectManager.instance.OB_EF[0], transform.position, transform.rotation);
                    IngameEffectManager.instance.PlayAudioEffect(5);
                }
                if (ItemType == 1)
                {
                    // ItemNum must be a valid index into GETITEM_.
                    GameScript.instance.GETITEM_[ItemNum]++;
                    Instantiate(IngameEffectManager.instance.OB_EF[0], transform.position, transform.rotation);
                    IngameEffectManager.instance.PlayAudioEffect(6);
                }

                // Runs for any ItemType once the collection trigger is hit.
                Destroy(gameObject);
            }
        }

    }
}
