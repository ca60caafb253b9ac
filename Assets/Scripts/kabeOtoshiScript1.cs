/*
 * Moves the wall kabe1 back and forth along its local z axis, and shoves the player when the
 * collider tagged FPCDeathColision enters this trigger. Both objects are found by name in Start.
 */
using UnityEngine;

public class kabeOtoshiScript1 : MonoBehaviour {

    private GameObject player_GO;
    private GameObject kabe1_GO;
    private bool kabe1_ouhukuFlag;
    [SerializeField ]
    private float kabe1_speed;

	// Use this for initialization
	void Start () {
        player_GO = GameObject.Find("First Person Controller");
        kabe1_GO = GameObject.Find("kabe1");
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("FPCDeathColision")){
            Debug.Log("kabeotoshiSadou1");
            // Moves the player 200 × deltaTime units along world x in one step, which is about 3.3
            // units at 60 fps.
            player_GO.transform.position += new Vector3(200, 0.0f, 0.0f)*Time.deltaTime;
        }
    
    }
	// Update is called once per frame
	void Update () {

        
        Debug.Log("kabe1Local.z" + kabe1_GO.transform.localPosition.z);

        // Inside (170, 500) the wall turns back toward negative z, and inside (-500, 40) it turns
        // forward. Between 40 and 170 the flag keeps its last value, so the wall sweeps that span.
        // The flag starts false, so the wall first moves forward.
        if (kabe1_GO.transform.localPosition.z > 170)
        {
            if (kabe1_GO.transform.localPosition.z < 500)
            {
                kabe1_ouhukuFlag = true;
            }

        }

        if (kabe1_GO.transform.localPosition.z > -500)
        {
            if (kabe1_GO.transform.localPosition.z < 40)
            {
                kabe1_ouhukuFlag = false;
            }
        }

        if (kabe1_ouhukuFlag == true)
        {
            // kabe1_speed comes from the inspector; at 65 the wall crosses the 130-unit span in 2
            // seconds.
            kabe1_GO.transform.localPosition -= new Vector3(0, 0, kabe1_speed) * Time.deltaTime;
        }
        else
        {
            kabe1_GO.transform.localPosition += new Vector3(0, 0, kabe1_speed) * Time.deltaTime;
        }
        

	}
}
