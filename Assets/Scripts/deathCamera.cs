/*
 * Switches from the live camera to the death camera when the static DeathCameraKirikae flag is
 * raised, by a trigger named deathButton1 or by trap scripts. Start caches the player and both
 * cameras and shows the live view. On the switch, Update spawns deadBodyPrefab at the player's
 * pose and hides the player. Unless gameover_escape.GameOverEscapeFlag is set, it loads the
 * game-over scene 3 seconds later. While that escape flag is set, every frame restores the player
 * and the live camera.
 */
using UnityEngine;

public class deathCamera : MonoBehaviour {
	
	private Camera LiveCamera; 
	private Camera DeathCamera;
	
	public static bool deadBodyCreateFlag = true;
	public static bool DeathCameraKirikae = false;

	public GameObject deadBodyPrefab;
	
	private GameObject FPC;
	
	// Use this for initialization
	void Start () {
		
		//死亡時に死体を作る用

		FPC = GameObject.Find("First Person Controller");
		FPC.SetActive(true);
		
		
		LiveCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		DeathCamera = GameObject.Find("DeathCamera").GetComponent<Camera>();

		LiveCamera.enabled = true;
		DeathCamera.enabled = false;
		
		
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit){

	}
	
	void OnTriggerEnter(Collider other) {
		
		if (other.gameObject.name == "deathButton1") {
			DeathCameraKirikae = true;
			Debug.Log ("kirikaeTrigger");
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Debug.Log ("cameraKirikae" + DeathCameraKirikae);
		Debug.Log ("deadBodyCreate" + deadBodyCreateFlag);
		Debug.Log ("gameover_escape.GameOverEscapeFlag" + gameover_escape.GameOverEscapeFlag);
		// deadBodyCreateFlag is cleared inside, so the switch and body spawn run on one frame
		// only; being static, both flags keep their values across scene loads.
		if (DeathCameraKirikae && deadBodyCreateFlag) {
			

			
			Debug.Log ("kirikaeMasu");
			
			LiveCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
			DeathCamera = GameObject.Find("DeathCamera").GetComponent<Camera>();
			
			LiveCamera.enabled = false;
			DeathCamera.enabled = true;
			
			// The body is placed before the player object is deactivated, using its position and
			// rotation on this frame.
			Instantiate(deadBodyPrefab, FPC.transform.position, FPC.transform.rotation);
			
			deadBodyCreateFlag = false;
			
			if ( !gameover_escape.GameOverEscapeFlag) {
				
				// Invoke calls GameOverLoad on this component after 3 seconds of scaled time.
				Invoke("GameOverLoad", 3);
			
			}
						
			FPC.SetActive(false);
		}
		
		
		if (gameover_escape.GameOverEscapeFlag) {
			
			FPC.SetActive(true);
			
			LiveCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
			DeathCamera = GameObject.Find("DeathCamera").GetComponent<Camera>();
			
			LiveCamera.enabled = true;
			DeathCamera.enabled = false;
			
			Debug.Log ("aaaaaaa");

		}

	}
	
	void GameOverLoad() {
		Application.LoadLevel("remains_gameover");
	}
}
