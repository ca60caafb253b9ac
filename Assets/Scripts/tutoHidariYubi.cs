using UnityEngine;

public class tutoHidariYubi : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	

	public void tutoHidariYubiTexHyouzi(){
		//テクスチャ表示
		guiTexture.enabled = true;
	}

	public void tutoHidariYubiTexUnHyouzi(){

		if(Input.touchCount <= 0) return;

		Touch t= Input.GetTouch(0);

		//左側なら
		if(t.position.x < Screen.width/2)
		{
			if(t.phase == TouchPhase.Began)
			{
					//タッチしたらテクスチャ非表示
					guiTexture.enabled = false;
			}
			else if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{
					//タッチしたらテクスチャ非表示
					guiTexture.enabled = false;
					tutorialManager.tutorialDankai = 1;
			}	
		}
	}


	// Update is called once per frame
	void Update () {
	}
}
