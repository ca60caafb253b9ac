using UnityEngine;

public class takaraTasseidoScoreEndHyouzi : MonoBehaviour {

	GUIStyle Style;
	[SerializeField]
	private float x;
	[SerializeField]
	private float y;
	[SerializeField]
	private float Color_r;
	[SerializeField]
	private float Color_g;
	[SerializeField]
	private float Color_b;

	// Use this for initialization
	void Start () {
		Style = new GUIStyle ();
		Style.fontSize = 20;
	
	}
	
	// Update is called once per frame
	void Update () {
		Style.normal.textColor = new Color (Color_r, Color_g, Color_b);
	
	}

	void OnGUI () {
		//表示位置x y 幅 高さ
		GUI.Label(new Rect(Screen.width / x, Screen.height / y, 180, 20), "Game progress :" + TasseirituKeisan.tasseido.ToString()+"%", Style);
	}
}
