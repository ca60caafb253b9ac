/*
 * Sets the static MoyouAwase2SadouAreaFlag on entry by any collider, with no tag check and no
 * reset.
 */
using UnityEngine;

public class moyouAwase2SadouArea : MonoBehaviour {


    public static bool MoyouAwase2SadouAreaFlag = false;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        MoyouAwase2SadouAreaFlag = true;
    }
}
