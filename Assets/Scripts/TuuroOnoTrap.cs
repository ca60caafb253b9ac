/*
 * Raises a static flag and loads the game-over scene when this character controller touches an
 * object tagged tuuroOnoTrap.
 */
using UnityEngine;
public class TuuroOnoTrap : MonoBehaviour {

	public static bool tuuroOnoTrapFlag= false;

	// Use this for initialization
	void Start () {

	}
	
	void OnControllerColliderHit(ControllerColliderHit hit){

		if(hit.gameObject.CompareTag("tuuroOnoTrap")){

			tuuroOnoTrapFlag = true;
			Application.LoadLevel("remains_gameover");
		}
	}


}
