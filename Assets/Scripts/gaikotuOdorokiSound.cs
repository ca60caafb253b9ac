/*
 * Sets the shared gaikotuOdorokiSoundFlag on any trigger entry, and gaikotuOtiruFlag only when the
 * entering object is tagged Player.
 */
using UnityEngine;

public class gaikotuOdorokiSound : MonoBehaviour {
	//Main//
	public static bool gaikotuOdorokiSoundFlag;
	public static bool gaikotuOtiruFlag;

	void Start () {
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			gaikotuOtiruFlag = true;
		}
		gaikotuOdorokiSoundFlag = true;
		Debug.Log("gaikotuOdorokiSound");
	}
	void Update () {
	}
}
