/*
 * Drives a stepwise tutorial through the shared static stage counter tutorialDankai. On each
 * frame, for the current stage from 0 to 3, it shows that stage's texture on a tagged object and
 * then calls its hide method. tutorialJoystick's hide call, for one, sets the counter to 2 once
 * its check passes, so the next frame runs the next stage. The steps run only when the system
 * language is Japanese.
 */
using UnityEngine;

public class tutorialManager : MonoBehaviour {
	
	/// <summary>
	/// Static, so the stage scripts share it and it outlives scene loads; Start does not reset it.
	/// </summary>
	public static int tutorialDankai=0;
	
	GameObject tutoriHidariYubi;
	GameObject tutoJoystick;
	GameObject tutoriMigiYubi;
	GameObject tutoriCameraSetumei;

	// Use this for initialization
	void Start () {
		
		this.tutoriHidariYubi=GameObject.FindGameObjectWithTag("tutorialHidariyubiTex");
		this.tutoJoystick=GameObject.FindGameObjectWithTag("tutorialJoystick");
		this.tutoriMigiYubi=GameObject.FindGameObjectWithTag("tutorialMigiyubiTex");
		this.tutoriCameraSetumei=GameObject.FindGameObjectWithTag("tutoCameraSetumei");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Application.systemLanguage.ToString()=="Japanese"){//Japa
			
			if(tutorialDankai==0){
			
				tutoriHidariYubi.GetComponent<tutoHidariYubi>().tutoHidariYubiTexHyouzi();
				tutoriHidariYubi.GetComponent<tutoHidariYubi>().tutoHidariYubiTexUnHyouzi();
				
			}
			
			if(tutorialDankai==1){
		
				tutoJoystick.GetComponent<tutorialJoystick>().tutoJoystickTexHyouzi();
				tutoJoystick.GetComponent<tutorialJoystick>().tutoJoystickTexUnHyouzi();
				
			}
			
			
			if(tutorialDankai==2){
			
				tutoriMigiYubi.GetComponent<tutoMigiYubi>().tutoMigiYubiTexHyouzi();
				tutoriMigiYubi.GetComponent<tutoMigiYubi>().tutoMigiYubiTexUnHyouzi();
				
			}
			
			if(tutorialDankai==3){
			
				tutoriCameraSetumei.GetComponent<tutoCameraSetumei>().tutoCameraSetumeiTexHyouzi();
				tutoriCameraSetumei.GetComponent<tutoCameraSetumei>().tutoCameraSetumeiTexUnHyouzi();
				
			}
			
		}//Japa ijo 
		
		
	}
	
}//class ijo
