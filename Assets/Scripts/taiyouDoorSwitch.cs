/*
 * Opens a pair of doors after an object tagged taiyouSekizouTrigger1 enters this trigger.
 */
using UnityEngine;

public class taiyouDoorSwitch : MonoBehaviour {

	GameObject taiyouDoorLeft_GO;
	GameObject taiyouDoorRight_GO;
	bool taiyouDoorOpenFlag;

	// Use this for initialization
	void Start () {
		taiyouDoorLeft_GO = GameObject.Find("taiyouDoorLeft");
		taiyouDoorRight_GO = GameObject.Find("taiyouDoorRight");
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("taiyouSekizouTrigger1"))
		{
			taiyouDoorOpenFlag = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(taiyouDoorOpenFlag == true)
		{
			// Each door slides 0.1 units per second along local x, the left one up to 0.85 and the
			// right one down to -1, and can overshoot by one frame's step. The flag is never
			// cleared, so the doors stay open.
			if(taiyouDoorLeft_GO.transform.localPosition.x < 0.85f)taiyouDoorLeft_GO.transform.localPosition += new Vector3(0.1f * Time.deltaTime , 0, 0);
			if(taiyouDoorRight_GO.transform.localPosition.x > -1f)taiyouDoorRight_GO.transform.localPosition -= new Vector3(0.1f * Time.deltaTime , 0, 0);


		}
	}
}
