/*
 * Sways this object along local x around its starting position by Mathf.Sin(Time.time). It moves
 * at most one unit each way and completes a cycle about every 6.28 seconds.
 */
using UnityEngine;

public class kabeOtoshiUgoki : MonoBehaviour {

    private Vector3 start_posi;
    private Vector3 move_posi;

	// Use this for initialization
	void Start () {

        start_posi = transform.localPosition;
	
	}

	// Update is called once per frame
	void Update () {

        move_posi = new Vector3(Mathf.Sin(Time.time), 0, 0);
        transform.localPosition = start_posi + move_posi;

	}
}
