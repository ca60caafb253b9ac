using UnityEngine;

public class doorOnoTrap : MonoBehaviour {
	public static bool pushedEkeyFlag = false;


	// Use this for initialization
	void Start () {
		pushedEkeyFlag = false;
	}
	
	// Update is called once per frame
	void Update () {
		//何か画面に表示する、Eキーを押した
		if (doorOnoTrapSadouArea.doorOnoTrapSadouFlag && !pushedEkeyFlag && Input.GetKey(KeyCode.E)) {
			Debug.Log("doorOnoTrapsadou");
			pushedEkeyFlag = true;
			doorOnoSadou();
		}
	}
	void doorOnoSadou() {
		//オノ扉が降ってくる
		animation.Play("Take 001");
		animation.CrossFadeQueued("doorOnoTrapPose");
		doorOnoTrapSadouArea.doorOnoTrapSadouFlag = false;
	}
}
