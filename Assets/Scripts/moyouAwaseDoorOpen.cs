/*
 * While the static moyouAwaseDoorOpenFlag is true, slides door2 toward positive x and door1 toward
 * negative x at 0.1 units per second, each stopping once past its limit. The trigger area sets
 * moyouAwaseDoorOpenSadouFlag, which this Update does not read.
 */
using UnityEngine;

public class moyouAwaseDoorOpen : MonoBehaviour {


    public static bool moyouAwaseDoorOpenFlag = false;
    public static bool moyouAwaseDoorOpenSadouFlag;
    private GameObject moyouDoorLeft_GO;
    private GameObject moyouDoorRight_GO;
	// Use this for initialization
	void Start () {
	    moyouDoorLeft_GO = GameObject.Find("door2");
        moyouDoorRight_GO = GameObject.Find("door1");
	
	}

	// Update is called once per frame
	void Update () {
        if (moyouAwaseDoorOpenFlag == true)
        {
            // At 0.1 units per second, a door that is 0.5 short of its limit needs about 5 seconds
            // to reach it.
            if (moyouDoorLeft_GO.transform.localPosition.x < 1.38)
            {
                moyouDoorLeft_GO.transform.localPosition += new Vector3(0.1f, 0, 0) * Time.deltaTime;
            }
            if (moyouDoorRight_GO.transform.localPosition.x > -1.24f)
            {
                moyouDoorRight_GO.transform.localPosition -= new Vector3(0.1f, 0, 0) * Time.deltaTime;
            }
        }
	}
}
