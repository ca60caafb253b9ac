/*
 * Moves a spear back and forth using shared static flags. Entering Yari_In_Hantei starts a thrust
 * at 15 units/s, and Yari_Out_Hantei stops it. Modoru, invoked 2 s later, retracts the spear at 2
 * units/s until Yari_In_Hantei starts the next thrust.
 */
using UnityEngine;

public class Yari_Out : MonoBehaviour {

	public const int SPEED = 15;//突き出る速さ
	public const int SPEED2 = 2;//戻る速さ

	public static bool Yari_deru = false;//とげがでる用
	
	public static bool Yari_oto1 = false;//突き出す用の効果音
	public static bool Yari_oto2 = false;//戻る用の効果音
	public static bool Yari_out = false;//戻るためのファルスを作る

	public AudioClip Yari_Out_Mu;
	public AudioClip Yari_In_Mu;

	void Start () {
		Yari_deru = false;
		Yari_out = false;
	}
		
	// Update is called once per frame
	void Update () {
	

	
		if (Yari_deru) {
			
			Debug.Log ("出る！！");
			transform.Translate (Vector3.left * SPEED * Time.deltaTime);
		}
	
		if (Yari_out) {

			transform.Translate (Vector3.right * SPEED2 * Time.deltaTime);


		}

		// Each sound flag is cleared after one play, so setting it plays exactly one clip.
		if (Yari_oto1) {
		
		
		gameObject.audio.PlayOneShot(Yari_Out_Mu);
			Debug.Log ("出る音が出ました");

		Yari_oto1 = false;
		}

		if (Yari_oto2) {

			gameObject.audio.PlayOneShot(Yari_In_Mu);

			Yari_oto2 = false;

		}
	
	}

	void OnTriggerEnter(Collider other) {

		if (other.gameObject.name == "Yari_Out_Hantei"){
			Yari_deru = false;
			Debug.Log("とげが出ました");
			Invoke("Modoru",2);

		}

		if(other.gameObject.name == "Yari_In_Hantei"){
			Yari_out = false;
			Debug.Log("とげが出ますよ!!!");
			Yari_deru = true;
			Yari_oto1 = true;



		}



		}
	void Modoru(){
		Yari_out = true;
		Yari_oto2 = true;


	}
}
