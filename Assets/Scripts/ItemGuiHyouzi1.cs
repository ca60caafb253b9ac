/*
 * Each frame, shows this object's renderer exactly while the ItemGuiFlag of the Player-tagged
 * object's playerTakaraHakken is true.
 */
using UnityEngine;

public class ItemGuiHyouzi1 : MonoBehaviour {
	private GameObject player_GO;
	private playerTakaraHakken takaraHakken;
	// Use this for initialization
	private void Start () {
		player_GO = GameObject.FindGameObjectWithTag ("Player");
		takaraHakken = player_GO.GetComponent<playerTakaraHakken> ();
	}
	
	// Update is called once per frame
	private void Update () {
				if(takaraHakken.ItemGuiFlag){
			this.renderer.enabled = true;
		}else{
			this.renderer.enabled = false;
		}
	}
}
