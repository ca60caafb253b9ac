/*
 * Each frame, shows this object's renderer exactly while the ItemGuiFlag of the Player-tagged
 * object's playerTakaraHakken is true.
 */
using UnityEngine;

public class ItemGuiHyouzi1 : MonoBehaviour {
	private GameObject GPTH;
	private playerTakaraHakken PTH1;
	// Use this for initialization
	private void Start () {
		GPTH = GameObject.FindGameObjectWithTag ("Player");
		PTH1 = GPTH.GetComponent<playerTakaraHakken> ();
	}
	
	// Update is called once per frame
	private void Update () {
				if(PTH1.ItemGuiFlag){
			this.renderer.enabled = true;
		}else{
			this.renderer.enabled = false;
		}
	}
}
