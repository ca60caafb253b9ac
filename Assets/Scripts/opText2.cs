/*
 * Static flag that is true while a collider is inside this trigger; textScript shows the second
 * opening text from it.
 */
using UnityEngine;

public class opText2 : MonoBehaviour {

	public static bool opTextSadouFlag2;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		opTextSadouFlag2 = true;
		Debug.Log ("opTextSadouFlag2 true");
	}
	
	void OnTriggerExit(Collider col)
	{
		opTextSadouFlag2 = false;
		Debug.Log ("opTextSadouFlag2 false");
	}
	
}
