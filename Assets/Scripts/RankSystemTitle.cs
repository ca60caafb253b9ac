/*
 * Shows the start screen of the ranking system with a centred heading in the system language. If
 * the Kii AppId or AppKey is missing or still the placeholder, the screen shows a warning and a
 * button that opens the Kii developer site. Otherwise it shows an ok button, which shows the
 * loading texture and loads the ranking login scene five seconds later. Aid.showDialog is called
 * once in Start and again from the other button.
 */
using UnityEngine;
using KiiCorp.Cloud.Storage;

// 起動時のクラス
public class RankSystemTitle : MonoBehaviour {
	public GUIStyle myStyle;
	private GameObject loadGamenGUI;
	private bool GUIHyouzi;
    private string youscore;

	// Use this for initialization
	void Start () {
		Aid.showDialog ();
        loadGamenGUI = GameObject.Find ("remains_loadGamen");
        GUIHyouzi = true;
        if (Application.systemLanguage.ToString()=="Japanese")
        {
            youscore = "あなたの成績";
        }else{
            youscore = "You Score";
        }
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButton ("Jump")) {

		}
	}
	
	void OnGUI(){
		GUIStyle label = myStyle;
        if (GUIHyouzi){
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("<size=35>" + youscore + "</size>", label, GUILayout.ExpandWidth(false));
        
            // Check the API Environment and Token.
            if (Kii.AppId == null || Kii.AppKey == null || Kii.AppId.Equals("__KII_APP_ID__") || Kii.AppKey.Equals("__KII_APP_KEY__")) {
                GUILayout.Space(10);
                GUILayout.Label("Invalid API keys. See Assets/Readme.txt", GUILayout.ExpandWidth(false));
                GUILayout.Space(20);
                if (GUILayout.Button("Get API Keys", label, GUILayout.MinHeight(50), GUILayout.MinWidth(100))) {
                    Application.OpenURL("http://developer.kii.com");
                }
            } else {
                GUILayout.Space(20);
                if (GUILayout.Button("ok", label, GUILayout.MinHeight(50), GUILayout.MinWidth(100))) {
                    GUIHyouzi = false;
                    loadGamenGUI.guiTexture.enabled = true;
                    // Invoke finds the method by its string name, so renaming
                    // SceneLoadRankSystemLogin breaks the delayed load without any compile error.
                    // GUIHyouzi is cleared first, so the button is not drawn again and cannot
                    // schedule the load twice.
                    Invoke("SceneLoadRankSystemLogin",5f);
                    
                }
                GUILayout.Space(40);
                if (GUILayout.Button("他のアプリを見る！", label, GUILayout.MinHeight(50), GUILayout.MinWidth(100))) {
                    Aid.showDialog ();
                }
            }
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }
	}

    /// <summary>
    /// Returns the name of the logged-in KiiUser, or the text "No user" when KiiUser.CurrentUser is
    /// null.
    /// </summary>
    private string getCurrentUsername() {
        KiiUser user = KiiUser.CurrentUser;
        if (user != null) {
            return user.Username;
        } else {
            return "No user";
        }
    }

    private void SceneLoadRankSystemLogin()
     {
		Application.LoadLevel ("remains_rankSystemLogin");
	 }
}
