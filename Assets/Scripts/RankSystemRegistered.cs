/*
 * Shows a centred screen whose OK button sends the cached high score and then the current
 * play-time string through ScoreManager. It then shows the loading texture and returns to the
 * ranking login scene. A second button opens a prefilled social post with the player's title.
 * Start picks the message from the system language once. The remains_loadGamen object must be in
 * the scene, because OK enables its texture.
 */
using UnityEngine;

// プレイヤー結果送信成功画面に使われたクラス

public class RankSystemRegistered : MonoBehaviour {
    public GUIStyle RegistStyle;
    public GUIStyle RegistStyle2;
    private GameObject loadGamenGUI;
    private string sendscore;
    private bool GUIHyouzi;

    // Use this for initialization
    void Start () {
		if (Application.systemLanguage.ToString() == "Japanese") {
			sendscore = "完了！スコアを送信します";
		} else {
			sendscore = "ok! Send Score!";
		}
       loadGamenGUI = GameObject.Find("remains_loadGamen");
       GUIHyouzi = true;
        }

    void OnGUI()
    {
		GUIStyle label = GUI.skin.GetStyle("Label");
        // OnGUI can run several times per frame. Clearing GUIHyouzi on OK stops the buttons being
        // drawn, and firing again, before the scene switch.
        if (GUIHyouzi)
        {
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("<size=35>" + sendscore + "</size>", RegistStyle2, GUILayout.ExpandWidth(false));

            if (GUILayout.Button("OK", RegistStyle, GUILayout.MinHeight(50), GUILayout.MinWidth(100)))
            {
                ScoreManager.sendHighScore(ScoreManager.getCachedHighScore());
                ScoreManager.sendScore(KiiCloudLogin.hyouziyouKiiGameCurrentTime);
                
                KiiCloudLogin.KiiCloudLoginScore_ikkaidake = false;
                
                GUIHyouzi = false;
                loadGamenGUI.guiTexture.enabled = true;
                Application.LoadLevel ("remains_rankSystemLogin");
            }

            GUILayout.Space(40);

            if (GUILayout.Button("スコアをツイート！",RegistStyle, GUILayout.MinHeight(50), GUILayout.MinWidth(100)))
			{
                // The whole post text, hashtag included, is URL-escaped so that spaces and
                // Japanese characters survive in the query string.
                Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("探検家としての称号:" + KiiCloudLogin.YouSyogou  + "  #脱出ゲーム「Remains」"));
			}
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }
    }

    // Update is called once per frame
    void Update () {
                   }
}
