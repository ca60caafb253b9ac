using UnityEngine;

public class tutoMigiYubi : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	public void tutoMigiYubiTexHyouzi(){
		//テクスチャ表示
		guiTexture.enabled = true;
	}
	
	public void tutoMigiYubiTexUnHyouzi(){
		
		if(Input.touchCount <= 0) return;
		
		Touch t= Input.GetTouch(0);
		
		//右側なら
		if(t.position.x > Screen.width/2)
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
				tutorialManager.tutorialDankai = 3;
			}	
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}
