/*
 * Static flag that is true while a collider is inside this trigger; textScript shows the opening
 * text lines from it.
 */
using UnityEngine;

public class opText : MonoBehaviour {

	public static bool opTextSadouFlag;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		opTextSadouFlag = true;
	}

	void OnTriggerExit(Collider col)
	{
		opTextSadouFlag = false;
		Debug.Log ("opTextSadouFlag false");
	}

}
