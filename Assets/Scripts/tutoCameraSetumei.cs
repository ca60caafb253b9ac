/*
 * Shows a tutorial texture, hides it when the player taps the right half of the screen, and after
 * startTime more seconds sets the tutorial stage to 4. The countdown only advances inside
 * tutoCameraSetumeiTexUnHyouzi, so other code has to call that method every frame.
 */
using UnityEngine;

public class tutoCameraSetumei : MonoBehaviour {
	public float timer;
	public float startTime = 4f; // タイマー開始時の時間
	/// <summary>
	/// Keeps the countdown frozen until a right-side touch ends; it is set back to true when the
	/// timer reaches zero.
	/// </summary>
	public bool paused = true;


	// Use this for initialization
	void Start () {
		reset();
		
	}
	
	private void reset(){
		timer = startTime;
	}
    public void tutoCameraSetumeiTexHyouzi(){
		//テクスチャ表示
		guiTexture.enabled = true;
	}
    public void tutoCameraSetumeiTexUnHyouzi(){
	
		if(!paused){
	    			timer -= Time.deltaTime;
	
	    			// Example: with a startTime of 4 at 60 fps this takes about 240 calls. The
	    			// timer is clamped to 0 and the stage is set once, because paused then stops
	    			// the countdown.
	    			if(timer <= 0f){
		   				timer = 0f;
		   				paused = true;
						guiTexture.enabled = false;
						tutorialManager.tutorialDankai = 4;
	    			}
		}
		// Only the first touch is read.
		if(Input.touchCount <= 0) return;
		
		Touch t= Input.GetTouch(0);
		
		//右側なら
		if(t.position.x > Screen.width/2)
		{
			if(t.phase == TouchPhase.Began )
			{
				//タッチ開始時
				guiTexture.enabled = false;
			}
			else if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{			
				//タッチ
			    paused = false;
		   	 }
		}
	}
    
	// Update is called once per frame
	void Update () {

	}
}
