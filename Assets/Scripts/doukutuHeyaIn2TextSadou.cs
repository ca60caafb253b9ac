/*
 * Entering this trigger passes the room message from the first room to the second, by clearing the
 * first room's static flag and raising its own.
 */
using UnityEngine;

public class doukutuHeyaIn2TextSadou : MonoBehaviour {

	public static bool doukutuHeyaIn2TextSadouFlag;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Any entering collider causes the switch, because no tag is checked.
		doukutuHeyaIn1TextSadou.doukutuHeyaIn1TextSadouFlag =false;
		Debug.Log ("doukutuHeyaIn1TextSadou false");
		
		doukutuHeyaIn2TextSadouFlag = true;
		Debug.Log ("doukutuHeyaIn2TextSadou true");
	}
	
}
