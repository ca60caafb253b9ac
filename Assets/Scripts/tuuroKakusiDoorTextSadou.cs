/*
 * Keeps a static flag true while a collider is inside this trigger and false after one leaves;
 * textScript shows the hidden door message from it.
 */
using UnityEngine;

public class tuuroKakusiDoorTextSadou : MonoBehaviour {

	public static bool tuuroKakusiDoorTextSadouFlag;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		tuuroKakusiDoorTextSadouFlag = true;
		Debug.Log ("tuuroKakusiDoorTextSadouFlag true");
	}
	
	void OnTriggerExit(Collider col)
	{
		tuuroKakusiDoorTextSadouFlag = false;
		Debug.Log ("tuuroKakusiDoorTextSadouFlag false");
	}
	
}
