/*
 * Sets a static flag when this object enters a trigger tagged doorOnoStopCol; Start resets it, so
 * each scene load begins with it false.
 */
using UnityEngine;

public class doorOnoStopCol : MonoBehaviour {

	public static bool doorOnoStopColFlag;
	// Use this for initialization
	void Start () {
	
		doorOnoStopColFlag = false;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
	
		if (other.gameObject.CompareTag("doorOnoStopCol")) {
		
			doorOnoStopColFlag = true;
		
		}
	
	}

}
