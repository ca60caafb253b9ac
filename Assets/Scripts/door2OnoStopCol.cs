/*
 * Sets a static flag when this object enters a trigger tagged door2StopCol; Start resets it to
 * false, so each scene load begins with it cleared.
 */
using UnityEngine;

public class door2OnoStopCol : MonoBehaviour {

	public static bool door2OnoStopColFlag;
	// Use this for initialization
	void Start () {
	
		door2OnoStopColFlag = false;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		
	}
	
	void OnTriggerEnter(Collider other){
	
		if (other.gameObject.CompareTag("door2StopCol")) {
		
			door2OnoStopColFlag = true;
		
		}
	
	}

}
