/*
 * Spins this object about its z axis at one degree per second.
 */
using UnityEngine;

public class TitleKaitenScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0f,0f,1f * Time.deltaTime);
	}
}
