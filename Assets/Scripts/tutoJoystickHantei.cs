using UnityEngine;

public class tutoJoystickHantei : MonoBehaviour {

	public static bool tutoJoystickHanteiFlag;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.CompareTag("Player"))
		{
			tutoJoystickHanteiFlag = true;

			Debug.Log ("tutoJoystickHantei");
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
