/*
 * Sets the static MoyouAwase3SadouAreaFlag whenever any collider enters, and never clears it.
 */
using UnityEngine;

public class moyouAwase3SadouArea : MonoBehaviour {


    public static bool MoyouAwase3SadouAreaFlag = false;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        MoyouAwase3SadouAreaFlag = true;
    }
}
