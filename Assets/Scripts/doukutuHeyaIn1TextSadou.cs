/*
 * Raises a static flag when any collider enters this trigger; doukutuHeyaIn2TextSadou's trigger is
 * what lowers it again.
 */
using UnityEngine;

public class doukutuHeyaIn1TextSadou : MonoBehaviour {

	public static bool doukutuHeyaIn1TextSadouFlag;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		doukutuHeyaIn1TextSadouFlag = true;
		Debug.Log ("doukutuHeyaIn1TextSadou true");
	}

}
