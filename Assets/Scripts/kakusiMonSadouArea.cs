/*
 * Sets the static kakusiMonSadouFlag when any collider enters. Nothing here clears it, so it stays
 * set after a scene load.
 */
using UnityEngine;

public class kakusiMonSadouArea : MonoBehaviour {


    public static bool kakusiMonSadouFlag = false;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider col){
        kakusiMonSadouFlag = true;
        Debug.Log("kakusiMonSadouArea true");
    }
}
