/*
 * Turns this object to face gaikotuAI every frame while gaikotuCamPan.gaikotuCamPanFlag is true;
 * the target is found once in Start.
 */
using UnityEngine;

public class cameraPanScript : MonoBehaviour {
	
	private Transform target;
	
	// Use this for initialization
	void Start () {
		//パン対象はガイコツのAI
		target = GameObject.Find("gaikotuAI").transform;

	}
	
	// Update is called once per frame
	void Update () {
		if (gaikotuCamPan.gaikotuCamPanFlag)
		{
			transform.LookAt(target);//真横からだと見づらいので

		}else {
		}
	

	}
}
