/*
 * Turns the object to match the main camera's forward direction, either once in Start when
 * ONCE_BILL is set or every frame otherwise.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {

    public bool ONCE_BILL;

    void Start()
    {
        if (ONCE_BILL)
        {
            billboarding();
        }
    }
    void Update()
    {
        if (!ONCE_BILL)
        {
            billboarding();
        }
    }

    void billboarding()
    {
        // Uses the camera's forward vector, not the direction to the camera, so all billboards
        // stay parallel.
        Vector3 pos = Camera.main.transform.forward;
        transform.rotation = Quaternion.LookRotation(pos);
    }
}
