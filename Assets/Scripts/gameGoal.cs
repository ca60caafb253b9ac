/*
 * Any collider entering this trigger, with no tag check, shows the loading-screen texture and
 * loads remains_goalMap.
 */
using UnityEngine;

public class gameGoal : MonoBehaviour {

    
    private GameObject loadGamenGUI;
    

	// Use this for initialization
	void Start () {
        loadGamenGUI = GameObject.Find("remains_loadGamen");
	}

    void OnTriggerEnter(Collider col)
    {
        loadGamenGUI.guiTexture.enabled = true;
        Application.LoadLevel("remains_goalMap");
        Debug.Log("gameGoal");
        
    }
}
