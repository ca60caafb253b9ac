using UnityEngine;

public class tetuyariTrap : MonoBehaviour {

	public static bool tetuyariTrapFlag;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(tetuyariTrapFlag == true)
		{
			animation["Take 001"].speed = 0.2f;
			animation.Play("Take 001");

		}
	}
}
