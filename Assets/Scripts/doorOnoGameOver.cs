/*
 * When a collider tagged FPCDeathColision enters, raises this door's game-over flag and tells
 * deathCamera to switch to the death view.
 */
using UnityEngine;

public class doorOnoGameOver : MonoBehaviour {

	public static bool doorOnoTrapGameOverFlag1;
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}
	
	void OnTriggerEnter(Collider other){
	
		if (other.gameObject.CompareTag("FPCDeathColision")) {
		
			Debug.Log ("doorOnoGameOver");
		 
			doorOnoTrapGameOverFlag1 = true;
			deathCamera.DeathCameraKirikae = true;
			
		}
	
	}
	
}
