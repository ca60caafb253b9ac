/*
 * Keeps a static flag true while a collider is inside this trigger and false after one leaves;
 * textScript reads it in the trap scene.
 */
using UnityEngine;

public class tetuyariTextSadou : MonoBehaviour {

	public static bool tetuyariTextSadouFlag;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		tetuyariTextSadouFlag = true;
		Debug.Log ("tetuyariTextFlag true");
	}
	
	void OnTriggerExit(Collider col)
	{
		tetuyariTextSadouFlag = false;
		Debug.Log ("tetuyariTextFlag false");
	}
	
}
