/*
 * On Awake, rolls a chance and, if it succeeds, spawns PassiveOb[Skill_Num] at this object's
 * position.
 */
using UnityEngine;

public class Skill_Passive : MonoBehaviour {

    public int Skill_Num;
    public int Persent;

    public GameObject[] PassiveOb;

	void Awake () {
		CheckPersent();
	}
	
    void CheckPersent()
    {
        // The roll is an integer from 0 to 100 inclusive, so Persent 30 succeeds on 31 of 101
        // outcomes. Persent 0 succeeds only on a roll of 0, and 100 always succeeds.
        int randpersent = Random.Range(0, 101);
        if (Persent >= randpersent)
        {
            SetSkill();
        }
        else
        {
        }
    }

    void SetSkill()
    {
        Instantiate(PassiveOb[Skill_Num], transform.position, transform.rotation);
    }

}
