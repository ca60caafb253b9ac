/*
 * Keeps the GameObject carrying this component alive across scene loads, marked once in Start.
 */
using UnityEngine;

public class dontDestroyOverLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		DontDestroyOnLoad(this);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
}
