/*
 * Raises tetuyariTrap's static flag when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class tetuyariTrapSadou : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			tetuyariTrap.tetuyariTrapFlag=true;
		}
	}
}
