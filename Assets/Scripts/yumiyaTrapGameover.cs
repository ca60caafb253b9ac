/*
 * When the character controller hits an object tagged yumiyaTrapButton, it sets the static trap
 * flag and the death-camera switch flag.
 */
using UnityEngine;

public class yumiyaTrapGameover : MonoBehaviour {

	
	public static bool yumiyaTrapFlag=false;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit){
		
		
		if(hit.gameObject.CompareTag("yumiyaTrapButton")){
		
			yumiyaTrapFlag=true;
			deathCamera.DeathCameraKirikae=true;
			
			
		}
	
	}
	
}//class ijo
