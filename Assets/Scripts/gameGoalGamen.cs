/*
 * Quits the application while Escape is held; on Android the back button arrives as Escape.
 */
using UnityEngine;

public class gameGoalGamen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.Escape))
        {
            Debug.Log("gameEnd");
            Application.Quit();
        }
	}
       
    
}
