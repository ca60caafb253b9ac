/*
 * Shows or hides the scene's GUIText messages each frame by copying the static flags that the
 * trigger scripts set. Start finds the message objects by tag. Update picks which group to drive
 * from the loaded scene name, so each message is only updated in its own scene. The flags are read
 * here but never written.
 */
using UnityEngine;

public class textScript : MonoBehaviour {

	//tagで設定
	GameObject OpText;
	GameObject OpTextKaigyou;
	GameObject OpText2;
	GameObject DoukutuHeyaIn1Text;
	GameObject DoukutuHeyaIn2Text;
	GameObject TetuyariText;
	GameObject YumiyaText;
	GameObject TuuroKakusiDoorText;
	GameObject TakaraHakkenText;
	GameObject GoalHakkenText;

	// Use this for initialization
	void Start () {
		// A message object missing from the scene leaves its field null, and Update then fails on
		// a null reference once it reaches that object's scene branch.
		OpText = GameObject.FindWithTag ("opText");
		OpTextKaigyou = GameObject.FindWithTag ("opTextKaigyou");
		OpText2 = GameObject.FindWithTag ("opText2");
		DoukutuHeyaIn1Text = GameObject.FindWithTag ("doukutuHeyaIn1Text");
		// The tag string is spelled dokutuHeyaIn2Text, unlike the field name, so the scene's tag
		// must match this exact string.
		DoukutuHeyaIn2Text = GameObject.FindWithTag ("dokutuHeyaIn2Text");
		TetuyariText = GameObject.FindWithTag ("tetuyariText");
		YumiyaText = GameObject.FindWithTag ("yumiyaText");
		TuuroKakusiDoorText = GameObject.FindWithTag ("tuuroKakusiDoorText");
		TakaraHakkenText = GameObject.FindWithTag ("takaraHakkenText");
		GoalHakkenText = GameObject.FindWithTag ("goalHakkenText");
	}
	
	// Update is called once per frame
	void Update () {

		// This scene drives four messages. OpText and OpTextKaigyou share one flag, so both lines
		// show and hide together.
		if (Application.loadedLevelName == "remains_doukutuHeya") {
				if (opText.opTextSadouFlag == true) {
						OpText.guiText.enabled = true;
						OpTextKaigyou.guiText.enabled = true;
				} else {
						OpText.guiText.enabled = false;
						OpTextKaigyou.guiText.enabled = false;
				}

				if (opText2.opTextSadouFlag2 == true) {
						OpText2.guiText.enabled = true;
				} else {
						OpText2.guiText.enabled = false;
				}

				// The second room's trigger clears this flag, so entering room 2 swaps which of
				// these two messages is shown.
				if (doukutuHeyaIn1TextSadou.doukutuHeyaIn1TextSadouFlag == true) {
						DoukutuHeyaIn1Text.guiText.enabled = true;
				} else {
						DoukutuHeyaIn1Text.guiText.enabled = false;
				}

				if (doukutuHeyaIn2TextSadou.doukutuHeyaIn2TextSadouFlag == true) {
						DoukutuHeyaIn2Text.guiText.enabled = true;
				} else {
						DoukutuHeyaIn2Text.guiText.enabled = false;
				}
		}

		if (Application.loadedLevelName == "remains_tetuyariTrap") {
			if (tetuyariTextSadou.tetuyariTextSadouFlag == true) {
				TetuyariText.guiText.enabled = true;
			} else {
				TetuyariText.guiText.enabled = false;
			}
		}

		if (Application.loadedLevelName == "remains_yumiyaTrap") {
			if (yumiyaTextSadou.yumiyaTextSadouFlag == true) {
				YumiyaText.guiText.enabled = true;
			} else {
				YumiyaText.guiText.enabled = false;
			}
		}

		if (Application.loadedLevelName == "remains_tuuroOnoTrap") {
			if (tuuroKakusiDoorTextSadou.tuuroKakusiDoorTextSadouFlag == true) {
				TuuroKakusiDoorText.guiText.enabled = true;
			} else {
				TuuroKakusiDoorText.guiText.enabled = false;
			}
		}

		// Two independent flags drive these two messages, so both can show at the same time.
		if (Application.loadedLevelName == "remains_doorOnoTrap") {
			if (takaraHakkenTextSadou.takaraHakkenTextSadouFlag == true) {
				TakaraHakkenText.guiText.enabled = true;
			} else {
				TakaraHakkenText.guiText.enabled = false;
			}

			if (goalHakkenTextSadou.goalHakkenTextSadouFlag == true) {
				GoalHakkenText.guiText.enabled = true;
			} else {
				GoalHakkenText.guiText.enabled = false;
			}
		}

	}
}
