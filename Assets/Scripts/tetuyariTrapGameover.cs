/*
 * When the character controller touches an object tagged tetuyariTrap, this raises deathCamera's
 * static switch flag.
 */
using UnityEngine;

public class tetuyariTrapGameover : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnControllerColliderHit(ControllerColliderHit hit) {
		if(hit.gameObject.CompareTag ("tetuyariTrap"))
		{
			deathCamera.DeathCameraKirikae = true;
		}
	}
}
