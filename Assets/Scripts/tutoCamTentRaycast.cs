/*
 * Each frame, casts a ray from the screen centre through the main camera as far as its far clip
 * plane. When the first hit has the tutoCameraHantei tag, it draws a green debug ray for half a
 * second and logs a message.
 */
using UnityEngine;

public class tutoCamTentRaycast : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		RaycastHit hit;
		
		Ray rayObj = Camera.mainCamera.ScreenPointToRay(new Vector3(Screen.width/2f,Screen.height/2f,0f));
		
		if (Physics.Raycast(rayObj,out hit,Camera.mainCamera.farClipPlane))
		{
			if(hit.collider.gameObject.tag == "tutoCameraHantei")
			{
				
				Debug.DrawRay(transform.position,rayObj.direction * hit.distance,Color.green,0.5f);
				
				Debug.Log("rayCastFooooo!");
				
			}
			
		}

	}
}
