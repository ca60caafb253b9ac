/*
 * Sets quality level 0 on start and applies expensive changes at once.
 */
using UnityEngine;

public class QualitySettings_henkou_fast : MonoBehaviour {

	// Use this for initialization
	void Start () {
QualitySettings.SetQualityLevel(0, true);
	}
}
