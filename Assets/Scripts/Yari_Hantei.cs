/*
 * When the player enters, this trigger tells Player_se to start the spear hit. On any entry while
 * Tetsuyari_deslog is set, it raises the death flag and the death-camera switch.
 */
using UnityEngine;

public class Yari_Hantei : MonoBehaviour {

	public static bool MoyouAwaseTetuyariDeathFlag = false;
	
	public static bool Tetsuyari_deslog = false;
	// Use this for initialization
	void Start () {
	
	}
	public void OnTriggerEnter(Collider collider) {
		
		if (collider.gameObject.tag == "Player") {
			//アニメーションの待ち時間をきめて、それが終わった時に、キャラクターの前面に
			//鉄槍をさわらせる
			Player_se.Tetsuyari_Sasaru = true;
		
		}
		
		if (Tetsuyari_deslog ) {
		
			Debug.Log ("ここにゲームオーバーのシーンをロードさせてくださいな");
			
			MoyouAwaseTetuyariDeathFlag = true;
			deathCamera.DeathCameraKirikae = true;
			// Cleared here, so one set of Tetsuyari_deslog causes one death.
			Tetsuyari_deslog = false;
		
		}
		
	}
	

	
}
