/*
 * While the player's playerTakaraHakken reports ItemGuiFlag, detects two mouse presses within 0.3
 * seconds and signals it by setting that component's ItemGUIDoubltapFlag. A first press arms
 * isDoubleTapStart, and later frames add elapsed time.
 */
using UnityEngine;

public class ItemGUIdoubleTap : MonoBehaviour {
	private bool isDoubleTapStart = false;
	private float doubleTapTime = 0f;
	private GameObject player_GO;
	private playerTakaraHakken takaraHakken;
	// Use this for initialization
	private void Start () {
		// Start needs an object tagged Player carrying playerTakaraHakken, or takaraHakken stays null.
		player_GO = GameObject.FindGameObjectWithTag ("Player");
		takaraHakken = player_GO.GetComponent<playerTakaraHakken> ();

	}
	
	// Update is called once per frame
	private void Update () {
		if(takaraHakken.ItemGuiFlag){
			Debug.Log("GUIDoubleTapKadoutyuu");

				if(isDoubleTapStart){
						doubleTapTime+=Time.deltaTime;
						// At 60 frames per second this window lasts about 18 frames; reaching 0.3
						// seconds disarms without setting the flag.
						if(doubleTapTime<0.3f){
								if(Input.GetMouseButtonDown(0)){
						Debug.Log("double tap");
										isDoubleTapStart=false;
										doubleTapTime=0f;
						takaraHakken.ItemGUIDoubltapFlag=true;//itemwo tukro
										//このフラグ内でアイテムを使え
						}
				}else{
						Debug.Log("reset");
						isDoubleTapStart=false;
						doubleTapTime=0f;
				}
		}else{
				if(Input.GetMouseButtonDown(0)){
						Debug.Log("down");
				isDoubleTapStart=true;
				}
		}
	}
}
}
