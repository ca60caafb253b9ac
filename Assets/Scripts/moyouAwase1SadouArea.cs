/*
 * Sets the static MoyouAwase1SadouAreaFlag when any collider of any tag enters. It is never
 * cleared here.
 */
using UnityEngine;

public class moyouAwase1SadouArea : MonoBehaviour {

    public static bool MoyouAwase1SadouAreaFlag = false;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        MoyouAwase1SadouAreaFlag = true;
    }
}
