/*
 * Moves the wall kabe3 back and forth on local z between the turn points 40 and 170, and shoves
 * the player along x when the FPCDeathColision collider enters. Both objects are found by name in
 * Start.
 */
using UnityEngine;

public class kabeOtoshiScript3 : MonoBehaviour {

    private GameObject player_GO;
    private GameObject kabe3_GO;
    private bool kabe3_ouhukuFlag;
    [SerializeField ]
    private float kabe3_speed;
    

	// Use this for initialization
	void Start () {
        player_GO = GameObject.Find("First Person Controller");
        kabe3_GO = GameObject.Find("kabe3");
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("FPCDeathColision")){
            Debug.Log("kabeotoshiSadou3");
            // The push scales with the frame time, so at 30 fps it is about 6.7 units and at 60
            // fps about 3.3.
            player_GO.transform.position += new Vector3(200, 0.0f, 0.0f) * Time.deltaTime;
        }
        
    }

	// Update is called once per frame
	void Update () {
        // The flag turns on above 170 and off below 40, and keeps its value in between, so the
        // wall reverses only at those ends.
        if (kabe3_GO.transform.localPosition.z > 170)
        {
            if (kabe3_GO.transform.localPosition.z < 500)
            {
                kabe3_ouhukuFlag = true;
            }

        }

        if (kabe3_GO.transform.localPosition.z > -500)
        {
            if (kabe3_GO.transform.localPosition.z < 40)
            {
                kabe3_ouhukuFlag = false;
            }
        }

        if (kabe3_ouhukuFlag == true)
        {
            // A zero kabe3_speed from the inspector leaves the wall standing still.
            kabe3_GO.transform.localPosition -= new Vector3(0, 0, kabe3_speed) * Time.deltaTime;
        }
        else
        {
            kabe3_GO.transform.localPosition += new Vector3(0, 0, kabe3_speed) * Time.deltaTime;
        }

	}
}
