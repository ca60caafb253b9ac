/*
 * Pushes this object 1.5 units along world x each time its CharacterController touches a collider
 * tagged kabeotoshi while moving.
 */
using UnityEngine;

public class kabeOtoshiScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}


    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.CompareTag("kabeotoshi"))
        {
            Debug.Log("kabeotoshiOk");
            transform.position += new Vector3(1.5f, 0.0f, 0.0f);
        }
    }

	
}
