/*
 * Runs the end credits once gameGoal_boatEnd.goalBoatIdouFlag is set. The StaffRoll1 object
 * scrolls up, and the game returns to the ranking title scene when it passes local y -13 or when
 * the player double-taps.
 */
using UnityEngine;

public class StaffRoll : MonoBehaviour {
	private GameObject staffRoll_1;

    private GameObject loadGamenGUI;

    private bool isDoubleTapStart;       //ダブルタップを始める
    private float doubleTapTime;            //ダブルタップに使える時間

    // Use this for initialization
    void Start () {
       staffRoll_1 = GameObject.Find("StaffRoll1");
       loadGamenGUI = GameObject.Find("remains_loadGamen");
	}
	
	// Update is called once per frame
	void Update () {
       if(gameGoal_boatEnd.goalBoatIdouFlag){
        // Moves up 0.5 units per second, so from y -15 the roll would take four seconds to reach
        // -13.
        if(staffRoll_1.transform.localPosition.y < -13f){
            staffRoll_1.transform.localPosition += new Vector3(0f,0.5f * Time.deltaTime,0f);
                } 
         if (isDoubleTapStart)
        {
            doubleTapTime += Time.deltaTime;

            // The window counts from the frame after the first tap. A second tap within 0.3
            // seconds of summed frame time loads the title, while a slower one only resets and
            // needs a new first tap.
            if (doubleTapTime < 0.3f)
            {
                // ダブルタップ
                if (Input.GetMouseButtonDown(0))
                {
                    Debug.Log("double tap");
                    isDoubleTapStart = false;
                    doubleTapTime = 0;
                    loadGamenGUI.guiTexture.enabled = true;
                    Application.LoadLevel("remains_rankSystemTitle");
                    Debug.Log("ゲーム終了");
                }
            }
            else
            {
                Debug.Log("reset");
                isDoubleTapStart = false;
                doubleTapTime = 0;
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("down");
            isDoubleTapStart = true;
        }
        
        if(staffRoll_1.transform.localPosition.y > -13f){
                loadGamenGUI.guiTexture.enabled = true;
                Application.LoadLevel("remains_rankSystemTitle");
                Debug.Log("ゲーム終了");
        }
    }
    }
}
