/*
 * Records which death surface a CharacterController-moved player hit, setting a matching static
 * flag and loading the remains_gameover scene. Being static, the flags outlive the scene load, and
 * they are only ever set to true here.
 */
using UnityEngine;

public class FallDeath : MonoBehaviour {
	public static bool kabeotoshiFallDeathFlag;
	public static bool doorOnoTrapFallDeathFlag;
	public static bool goalMapFallDeathFlag;
	public static bool GenwakuDeathPlaneFlag;

	// Use this for initialization
	private void Start () {
	
	}
	private void OnControllerColliderHit(ControllerColliderHit hit){
		if (hit.gameObject.CompareTag ("gameover_plane")) {
						FallDeath.kabeotoshiFallDeathFlag = true;
						Application.LoadLevel ("remains_gameover");
				}
		if (hit.gameObject.CompareTag ("doorOnoTrapFallDeath")) {
						FallDeath.doorOnoTrapFallDeathFlag = true;
						Application.LoadLevel ("remains_gameover");
				}
		if (hit.gameObject.CompareTag ("gakeFall1")) {
						FallDeath.goalMapFallDeathFlag = true;
						Application.LoadLevel ("remains_gameover");
				}
		// Matched by name, not tag, and not chained with else, so an object with one of the tags
		// above and this name sets two flags.
		if (hit.gameObject.name == "GenwakuDeathPlane") {
				FallDeath.GenwakuDeathPlaneFlag = true;
						Application.LoadLevel ("remains_gameover");
				}
	}
}
