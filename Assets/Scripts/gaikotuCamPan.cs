/*
 * Keeps a shared static flag true while an object tagged gaikotuAI is inside this trigger and
 * false after it leaves.
 */
using UnityEngine;

public class gaikotuCamPan : MonoBehaviour {
	//Main
	public static bool gaikotuCamPanFlag;

	void OnTriggerEnter(Collider col){
		if (col.gameObject.CompareTag("gaikotuAI")) {
			gaikotuCamPanFlag = true;
			Debug.Log("gaikotuCamPanFlag");
		}
	}
	void OnTriggerExit(Collider col){
		if (col.gameObject.CompareTag("gaikotuAI")) {
			gaikotuCamPanFlag = false;
			Debug.Log("gaikotuCamPanfalse");
		}
	}
}
