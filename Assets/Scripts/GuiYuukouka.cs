/*
 * Each frame, toggles this GUI texture from doorOnoTrapSadouArea's and doorOnoTrap's static flags.
 */
using UnityEngine;

public class GuiYuukouka : MonoBehaviour {

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
		if (doorOnoTrapSadouArea.doorOnoTrapSadouFlag) {
			// A set pushedEkeyFlag leaves the texture as it was; only clearing the area flag hides
			// it.
			if(!doorOnoTrap.pushedEkeyFlag){
					guiTexture.enabled = true;
			}
		} else {

			guiTexture.enabled = false;

		}
	}
}
