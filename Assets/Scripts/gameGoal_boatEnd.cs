/*
 * Plays the ending when the player reaches the collider tagged goalBoat. Start looks up every
 * scene object by name and then hides the end camera, end text, staff roll and moving boat. The
 * lookups have to come before the hiding, because GameObject.Find skips inactive objects. On
 * arrival the trigger swaps the player, joystick, outline and static boat for the hidden objects.
 * From then on, Update carries the moving boat away.
 */
using UnityEngine;

public class gameGoal_boatEnd : MonoBehaviour {

    private GameObject player_GO;
    private GameObject gameEndCamera_GO;
    private GameObject mobileJoystick_GO;
    private GameObject moveoutline_GO;
    private GameObject gameMapBoat_GO;
    private GameObject endTex_GO;
    private GameObject StaffRoll1_GO;
    private GameObject goalBoatIdou_GO;
    public static bool goalBoatIdouFlag;
    public static bool GameEndFlag;
    public static bool GameEndFlag_ikkaidake = true;

	// Use this for initialization
	void Start () {
        mobileJoystick_GO = GameObject.Find("mobileJoystick");
        moveoutline_GO = GameObject.Find("moveOutline");
        player_GO = GameObject.Find("First Person Controller");
        gameEndCamera_GO = GameObject.Find("gameEndCamera");
        gameMapBoat_GO = GameObject.Find("goalMap_boat");
        endTex_GO = GameObject.Find("endTex");
        StaffRoll1_GO = GameObject.Find("StaffRoll1");
        goalBoatIdou_GO = GameObject.Find("goalMap_boat_idou");


        gameEndCamera_GO.SetActive(false);
        endTex_GO.SetActive(false);
        StaffRoll1_GO.SetActive(false);
        goalBoatIdou_GO.SetActive(false);
        GameEndFlag = false;

	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("goalBoat"))
        {
            Stopwatch.GameTimeStopWatchFlag = true;
            Debug.Log("gameGoal!!");
            // goalBoatIdouFlag is static and Start does not clear it, so once set it stays true in
            // this run.
            goalBoatIdouFlag = true;
            player_GO.SetActive(false);
            mobileJoystick_GO.SetActive(false);
            moveoutline_GO.SetActive(false);
            gameMapBoat_GO.SetActive(false);
            gameEndCamera_GO.SetActive(true);
            endTex_GO.SetActive(true);
            StaffRoll1_GO.SetActive(true);
            goalBoatIdou_GO.SetActive(true);
            GameEndFlag = true;
        }
    }

	// Update is called once per frame
	void Update () {
        if (goalBoatIdouFlag == true)
        {
            // Moves 3 units per second along negative z whatever the frame rate, so after 10
            // seconds the boat is 30 units from where it started.
            goalBoatIdou_GO.transform.position += new Vector3(0,0,-3) * Time.deltaTime;
        }
	}
}
