/*
 * Opens the hidden passage once both kakusiMonSadouArea.kakusiMonSadouFlag and
 * playerTakaraHakken.kakusimonTouchSadouFlag are true. Each frame it slides the two doors apart
 * and lowers both ceilings and the hitugi at fixed speeds. Each part stops on its own once it
 * passes its limit, and nothing here moves them back.
 */
using UnityEngine;

public class kakusiMon : MonoBehaviour {

    public static bool KakusiMonPushedEkeyFlag = false;
    private GameObject kakusimonRight_GO;
    private GameObject kakusimonLeft_GO;
    private GameObject kakusimonTenzyou1_GO;//y-0.26
    private GameObject kakusimonTenzyou2_GO;//y0
    private GameObject hitugi_GO;//y0.27

	// Use this for initialization
	void Start () {
        kakusimonRight_GO = GameObject.Find("kakusiMon2");
        kakusimonLeft_GO = GameObject.Find("kakusiMon");
        kakusimonTenzyou1_GO = GameObject.Find("tenzyou");
        kakusimonTenzyou2_GO = GameObject.Find("tenzyou2");
        hitugi_GO = GameObject.Find("hitugi");

        // Static fields keep their value when gameover_escape reloads this stage, so the touch
        // flag is cleared on every load to keep the passage shut.
        playerTakaraHakken.kakusimonTouchSadouFlag = false;
     
	}
	
	// Update is called once per frame
	void Update () {

        if (kakusiMonSadouArea.kakusiMonSadouFlag == true)
        {
            if (playerTakaraHakken.kakusimonTouchSadouFlag == true)
            {
                // Each part stops only after crossing its limit, so it can overshoot by one
                // frame's step. At 0.5 units per second, the left door covers 1 unit in 2 seconds.
                if (kakusimonLeft_GO.transform.localPosition.x < 1.11f)
                {
                    kakusimonLeft_GO.transform.localPosition += new Vector3(0.5f, 0, 0) * Time.deltaTime;
                }
                if (kakusimonRight_GO.transform.localPosition.x > -1.91f)
                {
                    kakusimonRight_GO.transform.localPosition -= new Vector3(0.5f, 0, 0) * Time.deltaTime;
                }
                if (kakusimonTenzyou1_GO.transform.localPosition.y > -0.26f)
                {
                    kakusimonTenzyou1_GO.transform.localPosition -= new Vector3(0, 0.4f, 0) * Time.deltaTime;
                }
                if (kakusimonTenzyou2_GO.transform.localPosition.y > 0f)
                {
                    kakusimonTenzyou2_GO.transform.localPosition -= new Vector3(0, 0.1f, 0) *Time.deltaTime;
                }
                // Descends at 0.2 units per second down to y 0.27, so from y 0.67 the hitugi takes
                // 2 seconds.
                if (hitugi_GO.transform.localPosition.y > 0.27f)
                {
                    hitugi_GO.transform.localPosition -= new Vector3(0, 0.2f, 0) * Time.deltaTime;
                }
            }

        }

        
	
	}
}
