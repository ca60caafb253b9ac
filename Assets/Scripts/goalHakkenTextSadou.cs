/*
 * Keeps a static flag true while a collider is inside this trigger and false after one leaves;
 * textScript shows the goal message from it.
 */
using UnityEngine;

public class goalHakkenTextSadou : MonoBehaviour {

	public static bool goalHakkenTextSadouFlag;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		goalHakkenTextSadouFlag = true;
		Debug.Log ("goalHakkenTextSadouFlag true");
	}
	
	void OnTriggerExit(Collider col)
	{
		goalHakkenTextSadouFlag = false;
		Debug.Log ("goalHakkenTextSadouFlag false");
	}

}
