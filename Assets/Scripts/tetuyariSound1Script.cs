/*
 * Plays the clip once after tetuyariTrap's static flag turns on. Because the once-flag is static,
 * no instance plays it again while that flag stays true.
 */
using UnityEngine;

public class tetuyariSound1Script : MonoBehaviour {
	public AudioClip audioClip;
	public static bool tetuyariSoundOnceFlag = false;
	
	// Update is called once per frame
	void Update () {
		if(tetuyariTrap.tetuyariTrapFlag == true && tetuyariSoundOnceFlag == false)PlayAudio ();
	}
	public void PlayAudio()
	{
		Debug.Log ("tetuyariSoundOk");
		audio.PlayOneShot (audioClip);

		tetuyariSoundOnceFlag = true;
	}
}
