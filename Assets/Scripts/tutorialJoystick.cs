using UnityEngine;

public class tutorialJoystick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void tutoJoystickTexHyouzi(){
		
		guiTexture.enabled = true;
	}
	
	public void tutoJoystickTexUnHyouzi(){
		
		if(tutoJoystickHantei.tutoJoystickHanteiFlag){
			
			guiTexture.enabled=false;
			tutorialManager.tutorialDankai=2;
			
		}//if ijo
		
	}//tutoJoystickTexUnHyouzi ijo

	// Update is called once per frame
	void Update () {
	
	}//Update ijo
}
