/*
 * Halves Time.timeScale on start, which slows every scaled-time script until something changes it.
 */
using UnityEngine;

public class TimeSlowMotion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
