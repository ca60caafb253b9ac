/*
 * Sets moyouAwaseDoorOpen's open flag on every frame in which all three pattern flags are true.
 * Nothing here clears it, so a match stays set.
 */
using UnityEngine;

public class MoyouAwaseTrap : MonoBehaviour
{       //もよおしわせわなをクリア
    	public static bool moyouAwase1Flag = false;
	public static bool moyouAwase2Flag = false;
	public static bool moyouAwase3Flag = false;


	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if(moyouAwase1Flag &&moyouAwase2Flag && moyouAwase3Flag){
			moyouAwaseDoorOpen.moyouAwaseDoorOpenFlag = true;
			Debug.Log ("moyou itti");
		}
	}
}
