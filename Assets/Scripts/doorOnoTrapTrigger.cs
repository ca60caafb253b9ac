/*
 * Once an object tagged FPCDeathColision enters this trigger, turns three scene parts each frame
 * at 150 degrees per game second until each part's static stop flag from another script becomes
 * true. While the left part still moves, game time and the pitch of every audio source found at
 * Start run at half speed.
 */
using UnityEngine;

public class doorOnoTrapTrigger : MonoBehaviour {
	private bool doorOnoTrapSadouFlag;
	GameObject doorOnoRight_GO;
	GameObject doorOnoLeft_GO;
	GameObject doorOno_GO;
	AudioSource[] allAudioSources;

	// Use this for initialization
	void Start () {
		doorOnoLeft_GO = GameObject.Find("door2");
		doorOnoRight_GO = GameObject.Find("door1");
		doorOno_GO = GameObject.Find("ono");
		//全てのオーディオソース
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}
	void OnTriggerEnter(Collider other) {
		//プレイヤーが近づいたら
		if (other.gameObject.CompareTag("FPCDeathColision")) {
			Debug.Log ("doorOnoSadou");
			// Nothing here clears this flag, so the motion runs every frame after the first entry.
			doorOnoTrapSadouFlag = true;
		}
	}
	void Update () {
		if (doorOnoTrapSadouFlag) {
			if (!door2OnoStopCol.door2OnoStopColFlag) {
				doorOnoLeft_GO.transform.Rotate(0, 0, 150 * Time.deltaTime);
				//時間をゆっくりと流す
				Time.timeScale = 0.5f;
				foreach(AudioSource audio in allAudioSources) {
					// Set the pitch to the master Time value.
					audio.pitch = Time.timeScale;
				}
			} else {
				//時間を元に戻す。
				Time.timeScale = 1.0f;
				foreach(AudioSource audio in allAudioSources) {
					// Set the pitch to the master Time value.
					audio.pitch = Time.timeScale;
				}
			}
			if (!door1OnoStopCol.door1OnoStopColFlag) {
				doorOnoRight_GO.transform.Rotate(0, 0, -150 * Time.deltaTime);
			}
			if (!doorOnoStopCol.doorOnoStopColFlag) {
				doorOno_GO.transform.Rotate(-150 * Time.deltaTime, 0, 0);
			}
		}
	}
}
