/*
 * Turns the progress count genzyou, clamped to 0 through 9, into a rounded percentage held in the
 * static tasseido, and draws it near the top right. For example, genzyou 4 gives 44. Once tasseido
 * reaches 100 it stops updating, so the full mark stays.
 */
using UnityEngine;

public class TasseirituKeisan : MonoBehaviour {
    public float genzyou;
    private float mokuhyou = 9f;
    private float genzyouSuutiHenkan;
    public static float tasseido;
    
    private GUIStyle Style; 

	// Use this for initialization
	void Start () {

		Style = new GUIStyle();
        Style.fontSize = 20;
        Style.normal.textColor = Color.white;
    }
	
	// Update is called once per frame
	void Update () {
        //現在地を0:最小以上　mokuhyou:最大以内
        genzyou = Mathf.Clamp(genzyou, 0, mokuhyou);
        if (tasseido < 100f)
        {
            tasseido = Mathf.Clamp(Mathf.Round(genzyou / mokuhyou * 100f), 0f, 100f);
        }
        
    }
    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width/1.07f,Screen.height/50f,180f,20f),tasseido.ToString()+"%",Style);
    }
}
