/*
 * Keeps a static flag true while a collider is inside this trigger and false after one leaves;
 * textScript shows the treasure message from it.
 */
using UnityEngine;

public class takaraHakkenTextSadou : MonoBehaviour {

	public static bool takaraHakkenTextSadouFlag;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		takaraHakkenTextSadouFlag = true;
		Debug.Log ("takaraHakkenTextSadouFlag true");
	}
	
	void OnTriggerExit(Collider col)
	{
		takaraHakkenTextSadouFlag = false;
		Debug.Log ("takaraHakkenTextSadouFlag false");
	}
	
}
