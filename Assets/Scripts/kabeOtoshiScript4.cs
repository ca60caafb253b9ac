/*
 * Moves the wall kabe4 back and forth on local z, and shoves the player when the FPCDeathColision
 * collider enters this trigger. Both objects are found by name in Start.
 */
using UnityEngine;

public class kabeOtoshiScript4 : MonoBehaviour {

    private GameObject player_GO;
    private GameObject kabe4_GO;
    private bool kabe4_ouhukuFlag;
    [SerializeField ]
    private float kabe4_speed;

	// Use this for initialization
	void Start () {
        player_GO = GameObject.Find("First Person Controller");
        kabe4_GO = GameObject.Find("kabe4");
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("FPCDeathColision")){
             Debug.Log("kabeotoshiSadou4");
            // Moves the player by a single jump of 200 × deltaTime along world x rather than by a
            // force.
            player_GO.transform.position += new Vector3(200, 0.0f, 0.0f) * Time.deltaTime;
        }
       
    }

	// Update is called once per frame
	void Update () {
        // Above 170 the wall heads toward negative z, and below 40 it heads forward. In between,
        // the last direction holds, so it starts forward from the false default.
        if (kabe4_GO.transform.localPosition.z > 170)
        {
            if (kabe4_GO.transform.localPosition.z < 500)
            {
                kabe4_ouhukuFlag = true;
            }

        }

        if (kabe4_GO.transform.localPosition.z > -500)
        {
            if (kabe4_GO.transform.localPosition.z < 40)
            {
                kabe4_ouhukuFlag = false;
            }
        }

        if (kabe4_ouhukuFlag == true)
        {
            // The speed is in units per second: at kabe4_speed 26, one 130-unit sweep takes 5
            // seconds.
            kabe4_GO.transform.localPosition -= new Vector3(0, 0, kabe4_speed) * Time.deltaTime;
        }
        else
        {
            kabe4_GO.transform.localPosition += new Vector3(0, 0, kabe4_speed) * Time.deltaTime;
        }
        

	}
}
