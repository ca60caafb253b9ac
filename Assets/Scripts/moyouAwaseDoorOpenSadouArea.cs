/*
 * Sets moyouAwaseDoorOpen.moyouAwaseDoorOpenSadouFlag whenever any collider enters, with no tag
 * check.
 */
using UnityEngine;

public class moyouAwaseDoorOpenSadouArea : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        moyouAwaseDoorOpen.moyouAwaseDoorOpenSadouFlag = true;
        Debug.Log("moyouAwaseDoorOpenSadouFlag true");
    }

}
