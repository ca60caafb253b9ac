/*
 * Sets quality level 1 on start and applies expensive changes at once too.
 */
using UnityEngine;

public class QualitySettings_henkou_simple : MonoBehaviour {

	// Use this for initialization
	void Start () {
		QualitySettings.SetQualityLevel(1, true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
