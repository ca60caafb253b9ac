/*
 * Runs the title screen: the first touch schedules GameStart 0.2 s later, which hides the title
 * renderer, plays the click sound and turns on two menu buttons drawn in OnGUI. Either button
 * hides the menu, shows the loading overlay and loads its scene after 4 s: the first loads the
 * tutorial and the second the ranking check. Start must run first, because every path uses the
 * objects it looks up by name.
 */
using UnityEngine;

public class titleLogo : MonoBehaviour {

	bool TitleTouchbool;
	
	GameObject loadGamenGUI;
	
	public GUIStyle style;
	public GUIStyle style2;
	bool GUIHyouzi;
	
	GameObject title_GO;
	
	GameObject TitleClickSound_GO;
	AudioSource TitleClickSound_AS;
	
	public float x;
	public float y;
	
	/// <summary>
	/// Ensures GameStart is scheduled once, since TitleTouchbool stays true on every later frame.
	/// </summary>
	bool titleIkkaiDakeTouch = true;
	
	bool titleSoundIkkaidake1 = true;
	bool titleSoundIkkaidake2 = true;

	// Use this for initialization
	void Start () {
	
		
		loadGamenGUI = GameObject.Find("remains_loadGamen");
		
		title_GO = GameObject.Find("title");
		TitleClickSound_GO = GameObject.Find("titleClickSound");
		TitleClickSound_AS = TitleClickSound_GO.gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	
	// Skipping frames with no touches keeps GetTouch(0) from being out of range.
	if (Input.touchCount == 0)
		return;
	
		if (Input.GetTouch(0).phase == TouchPhase.Began)
		{
			TitleTouchbool = true;

		}
		
		
		if (TitleTouchbool == true && titleIkkaiDakeTouch == true){ 
		
			Invoke("GameStart",0.2f);
			titleIkkaiDakeTouch=false;
			
		}
			
		
	}
	
	void OnGUI () {
	
		if(GUIHyouzi==true){
			
			// The offsets scale with screen size; a width of 1024 pixels gives an offset of about
			// 3 pixels.
			GUILayout.BeginArea (new Rect (Screen.width/344.36f, Screen.height/858.3f, Screen.width, Screen.height));

			GUILayout.FlexibleSpace ();
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();

			GUILayout.BeginVertical ();
			
			
			// A button with no text, drawn by style, at least about a fifth of the screen height
			// and half its width.
			if (GUILayout.Button (string.Empty, style,GUILayout.MinHeight(Screen.height/4.91f), GUILayout.MinWidth(Screen.width/1.98f))){ 
				
				// Hiding the menu stops later frames from drawing the buttons, so a second load
				// cannot be scheduled.
				GUIHyouzi=false;
				
				if(titleSoundIkkaidake1==true){
				
					TitleClickSound_AS.PlayOneShot(TitleClickSound_AS.clip);
					titleSoundIkkaidake1=false;
					
				}
				
				
				
				loadGamenGUI.guiTexture.enabled=true;
				
				Invoke("TutoLoad",4f);
			
			}
			
			
			GUILayout.Space(40);
			
			if (GUILayout.Button (string.Empty, style2,GUILayout.MinHeight(Screen.height/4.91f), GUILayout.MinWidth(Screen.width/1.98f))){ 
				GUIHyouzi=false;
				
				if(titleSoundIkkaidake2==true){
				
					TitleClickSound_AS.PlayOneShot(TitleClickSound_AS.clip);
					titleSoundIkkaidake2=false;
					
				}
				
				loadGamenGUI.guiTexture.enabled=true;
				
				Invoke("TitleRankLoad",4f);
			
			}
	
			GUILayout.EndVertical ();


			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();

			GUILayout.FlexibleSpace ();
			GUILayout.EndArea ();
		
		
		
		}//GUIHyuji if ijo
		
	}//OnGUI ijo
	
	void TutoLoad(){
	
		Application.LoadLevel("remains_tutorial1");
		
		
		
	}

	void TitleRankLoad(){
	
		Application.LoadLevel("remains_titleKaraRankingKakunin");
		
		
	}
	
	void GameStart(){
	
		Debug.Log("GameStart");
		
		GUIHyouzi=true;
		

		title_GO.gameObject.renderer.enabled=false;
		
		TitleClickSound_AS.PlayOneShot(TitleClickSound_AS.clip);
		titleIkkaiDakeTouch=false;
		
	}//GameStart ijo
	
}//class ijo
