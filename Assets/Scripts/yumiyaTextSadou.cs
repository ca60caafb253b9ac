/*
 * Keeps a static flag true while a collider is inside this trigger and false after one leaves;
 * textScript reads it in the yumiya trap scene.
 */
using UnityEngine;

public class yumiyaTextSadou : MonoBehaviour {

	public static bool yumiyaTextSadouFlag;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		yumiyaTextSadouFlag = true;
		Debug.Log ("yumiyaTextSadouFlag true");
	}
	
	void OnTriggerExit(Collider col)
	{
		yumiyaTextSadouFlag = false;
		Debug.Log ("yumiyaTextSadouFlag false");
	}
	
}
