/*
 * Checks the trap flag on each frame and plays the clip once. The static once-flag is never reset
 * here, so it also blocks a replay after the scene is reloaded.
 */
using UnityEngine;

public class yumiyaTrapSound : MonoBehaviour {

	public AudioClip audioClip;
	
	public static bool yumiyaSoundOnceFlag=false;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
		
		if(yumiyaTrapGameover.yumiyaTrapFlag==true && !yumiyaSoundOnceFlag){
		
			PlayAudio();
			
		}
		
	}
	
	public void PlayAudio(){
		
		Debug.Log("yumiyaSoundOk");
		
		
		audio.PlayOneShot(audioClip);
		
		yumiyaSoundOnceFlag=true;
		
	}//PlayAudio ijo

}//class ijo
