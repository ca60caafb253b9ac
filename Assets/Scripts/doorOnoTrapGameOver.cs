/*
 * Loads the remains_gameover scene when this character controller hits an object tagged
 * doorOnoTrap.
 */
using UnityEngine;

public class doorOnoTrapGameOver : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit){
		if (hit.gameObject.CompareTag("doorOnoTrap")) {
			Application.LoadLevel("remains_gameover");
		}
	}
}
