/*
 * The skeleton that kills the player. When the Player-tagged object enters its trigger, it raises
 * gaikotuNiKorosaretaFlag and tells deathCamera to switch to the death view; gameover_escape uses
 * the flag to reload remains_gaikotuGenwakuMap.
 */
using UnityEngine;

public class GaikotuAI_Script : MonoBehaviour {

	public static bool gaikotuNiKorosaretaFlag = false;

	void OnTriggerEnter(Collider other){

		if(other.gameObject.CompareTag("Player")){

			Debug.Log("gaikotuNiKorosareta");
			gaikotuNiKorosaretaFlag = true;
			deathCamera.DeathCameraKirikae = true;
		}
	}
}
