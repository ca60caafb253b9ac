/*
 * Runs the same back-and-forth motion and player shove as the kabe1 script, applied here to the
 * wall named kabe2. The player and the wall are found by name in Start.
 */
using UnityEngine;

public class kabeOtoshiScript2 : MonoBehaviour {

    private GameObject player_GO;
    private GameObject kabe2_GO;
    private bool kabe2_ouhukuFlag;
    [SerializeField ]
    private float kabe2_speed;

	// Use this for initialization
	void Start () {
        player_GO = GameObject.Find("First Person Controller");
        kabe2_GO = GameObject.Find("kabe2");
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("FPCDeathColision")){
            Debug.Log("kabeotoshiSadou2");
            // Shoves the player along world x by 200 × deltaTime in a single step, whichever way
            // the wall is moving.
            player_GO.transform.position += new Vector3(200, 0.0f, 0.0f) * Time.deltaTime;
        }
    }

	// Update is called once per frame
	void Update () {

        // Crossing 170 sends the wall back, and dropping below 40 sends it forward. Between those
        // values the direction holds, and beyond ±500 neither check changes it.
        if (kabe2_GO.transform.localPosition.z > 170)
        {
            if (kabe2_GO.transform.localPosition.z < 500)
            {
                kabe2_ouhukuFlag = true;
            }

        }

        if (kabe2_GO.transform.localPosition.z > -500)
        {
            if (kabe2_GO.transform.localPosition.z < 40)
            {
                kabe2_ouhukuFlag = false;
            }
        }

        if (kabe2_ouhukuFlag == true)
        {
            // At kabe2_speed 130, one trip between 40 and 170 takes 1 second.
            kabe2_GO.transform.localPosition -= new Vector3(0, 0, kabe2_speed) * Time.deltaTime;
        }
        else
        {
            kabe2_GO.transform.localPosition += new Vector3(0, 0, kabe2_speed) * Time.deltaTime;
        }

	}
}
