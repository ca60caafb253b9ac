/*
 * Sets the shared static doorOnoTrapSadouFlag when any collider enters this trigger, whatever its
 * tag.
 */
using UnityEngine;

public class doorOnoTrapSadouArea : MonoBehaviour {
	public static bool doorOnoTrapSadouFlag = false;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider col){
		//プレイヤーが近づいたら何かを起こす
		doorOnoTrapSadouFlag = true;
		Debug.Log("doorOnoTrapSadouArea true");
	}
}
