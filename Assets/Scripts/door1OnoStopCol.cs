/*
 * Sets a static flag when this object enters a trigger tagged door1StopCol; Start resets it, so
 * each scene load begins with it false.
 */
using UnityEngine;

public class door1OnoStopCol : MonoBehaviour {

	public static bool door1OnoStopColFlag;
	// Use this for initialization
	void Start () {
	
		door1OnoStopColFlag = false;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}
	
	void OnTriggerEnter(Collider other){
	
		if (other.gameObject.CompareTag("door1StopCol")) {
		
			door1OnoStopColFlag = true;
		
		}
	
	}

}
