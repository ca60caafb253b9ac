/*
 * Sets quality level 2 on start and applies expensive changes at once.
 */
using UnityEngine;

public class QualitySettings_henkou_good : MonoBehaviour {

	// Use this for initialization
	void Start () {
		QualitySettings.SetQualityLevel(2, true);
	}
}
