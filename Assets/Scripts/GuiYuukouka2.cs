/*
 * Each frame, toggles this GUI texture from kakusiMonSadouArea's and kakusiMon's static flags.
 */
using UnityEngine;

public class GuiYuukouka2 : MonoBehaviour {

	// Use this for initialization
	private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
			if (kakusiMonSadouArea.kakusiMonSadouFlag) {
					// A set KakusiMonPushedEkeyFlag leaves the texture as it was; only clearing
					// the area flag hides it.
					if (kakusiMon.KakusiMonPushedEkeyFlag == false) {
							this.guiTexture.enabled = true;
					}
			} else {
					this.guiTexture.enabled = false;
			}
	}
}
