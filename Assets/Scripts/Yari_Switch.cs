/*
 * When the player enters, this trigger sets flags that slide Yari_Door forward at 1 unit/s and
 * Yari_Switch_Tri back at 10 units/s. It plays the door sound once, starts a Yari_Out thrust, and
 * destroys both objects 5 seconds later.
 */
using UnityEngine;

public class Yari_Switch : MonoBehaviour {

	public const int SPEED = 1;//扉があがるスピード
	public const int SPEED2 = 10;

	private GameObject Yari_Door;
	private GameObject Des_Switch;

	public static bool Open_tobira = false;//スイッチを押すと開く処理

	public static bool oto_naru = false;

	public AudioClip Yari_Door_Mu;



	// Use this for initialization
	void Start () {

		Yari_Door = GameObject.Find ("Yari_Door");
		Des_Switch = GameObject.Find ("Yari_Switch_Tri");
		Open_tobira = false;
	
	}
	



	public void OnTriggerEnter(Collider collider) {

		if (collider.gameObject.tag == "Player") {

			Open_tobira = true;//扉が開く用のtrueフラグ

			Player_se.Switch_Humu = true;

			oto_naru = true;


			Yari_Out.Yari_deru = true;
			Yari_Out.Yari_oto1 = true;

			Destroy (Des_Switch, 5);
			Destroy (Yari_Door, 5);
		}
	}
		
	void Update () {

		if (Open_tobira && Yari_Door) {

			Yari_Door.transform.Translate(Vector3.forward *SPEED *Time.deltaTime);
			Des_Switch.transform.Translate(Vector3.back *SPEED2* Time.deltaTime);

		}
		
		if (oto_naru) {
			
			Yari_Door.audio.PlayOneShot(Yari_Door_Mu);
			
			oto_naru = false;
		}
	}
	
}
