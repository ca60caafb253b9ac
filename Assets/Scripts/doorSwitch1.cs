/*
 * Once an object tagged doorSwitchTrigger1 enters this trigger, slides two door halves apart along
 * local x at 0.1 units per game second, each stopping on the first frame past its own limit.
 */
using UnityEngine;

public class doorSwitch1 : MonoBehaviour {
	//Main
	GameObject doorLeft_GO;
	GameObject doorRight_GO;
	bool doorOpenFlag;

	// Use this for initialization
	void Start () {
		doorLeft_GO = GameObject.Find("doorLeft");
		doorRight_GO = GameObject.Find("doorRight");
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("doorSwitchTrigger1")) {
			doorOpenFlag = true;
		}
	}
	void Update() {
		if(doorOpenFlag) {
			if(doorLeft_GO.transform.localPosition.x < 1.38) {
				doorLeft_GO.transform.localPosition += new Vector3(0.1f*Time.deltaTime,0,0);
			}
			if(doorRight_GO.transform.localPosition.x > -1.24f) {
				doorRight_GO.transform.localPosition -= new Vector3(0.1f*Time.deltaTime,0,0);
			}
		}
	}
}
