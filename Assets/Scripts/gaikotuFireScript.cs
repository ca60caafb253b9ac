/*
 * Runs a chain of fire puzzles: trigger entries and exits record which lighting point this object
 * is in, and a one-finger double tap in Update lights that point's fire, light and sound if the
 * FPCT fire still burns. Lit points then move scene objects a little each frame: both genwaku
 * fires open a door pair and start a screen flash, SM_1 lowers a bridge, and SM2 with SM3 raises a
 * gate. After taimatuFireDownTrigger the FPCT fire drains, and taimatuKaihuku restores it.
 * ActionIconHyouzi decides each frame whether actionIcon1 shows.
 */
using UnityEngine;

public class gaikotuFireScript : MonoBehaviour {
	//fire
	GameObject actionIcon1_GO;
	GameObject genwakuSyokudai1_Lt_fire_GO;
	GameObject genwakuSyokudai1_Lt_light_GO;
	GameObject genwakuSyokudai1_Lt_Sound_GO;
	AudioSource genwakuSyokudai1_Lt_Sound_AS;
	/// <summary>
	/// True only while inside genwakuSyokudai_Lt_Hantei1; the matching _ikkaidake turns false when
	/// the left fire lights and nothing here sets it back, so that fire lights at most once. The
	/// right side works the same way.
	/// </summary>
	bool genwakuSyokudai1_Lt_Tenka = false;
	bool genwakuSyokudai1_Lt_Tenka_ikkaidake = true;
	GameObject genwakuSyokudai1_Rt_fire_GO;
	GameObject genwakuSyokudai1_Rt_light_GO;
	GameObject genwakuSyokudai1_Rt_Sound_GO;
	AudioSource genwakuSyokudai1_Rt_Sound_AS;
	bool genwakuSyokudai1_Rt_Tenka = false;
	bool genwakuSyokudai1_Rt_Tenka_ikkaidake = true;
	GameObject genwakuHeya_tobiraRight_GO;
	GameObject genwakuHeya_tobiraLeft_GO;
	/// <summary>
	/// Set when each genwaku fire lights; both true opens the doors, and after
	/// taimatuFireDownTrigger they are cleared every frame so the doors close instead.
	/// </summary>
	bool genwakuSyokudai1_Lt_Tenka_zumi = false;
	bool genwakuSyokudai1_Rt_Tenka_zumi = false;
	bool genwakuSyokudai1_tobiraModosu = false;
	GameObject SM_1_fire_GO;
	GameObject SM_1_light_GO;
	GameObject SM_1_Sound_GO;
	AudioSource SM_1_Sound_AS;
	GameObject gaikotuHonoo_hasi_Right_GO;
	GameObject gaikotuHonoo_hasi_Left_GO;
	bool SM_1_Tenka = false;
	/// <summary>
	/// Unlike the genwaku points, each SM point resets its _ikkaidake on exit, so after lighting it
	/// allows one refill per visit rather than one use in total.
	/// </summary>
	bool SM_1_Tenka_ikkaidake = true;
	bool SM_1_Tenka_zumi = false;
	/// <summary>
	/// Once true, the SM_1 bridge returns and never lowers again, as nothing in this script clears
	/// it.
	/// </summary>
	bool SM_1_hasiModosu = false;
	bool SM_1_Tenka_Kaihuku = false;
	GameObject SM2_fire_GO;
	GameObject SM2_light_GO;
	GameObject SM2_sound_GO;
	AudioSource SM2_sound_AS;
	GameObject SM3_fire_GO;
	GameObject SM3_light_GO;
	GameObject SM3_sound_GO;
	AudioSource SM3_sound_AS;
	GameObject gaikotuHonoo_tobira_GO;
	bool SM2_Tenka = false;
	bool SM2_Tenka_ikkaidake = true;
	bool SM2_Tenka_Kaihuku = false;
	bool SM3_Tenka = false;
	bool SM3_Tenka_ikkaidake = true;
	bool SM3_Tenka_Kaihuku = false;
	bool SM2_Tenka_zumi = false;
	bool SM3_Tenka_zumi = false;
	GameObject FPCT_fire_GO;
	GameObject FPCT_light_GO;
	Light FPCT_Light_L;
	bool taimatuKaihukuSyokudai1_kaihuku = false;
	bool taimatuKaihukuSyokudai1_ikkaidake = true;
	bool taimatuKaihukuSyokudai2_kaihuku = false;
	bool taimatuKaihukuSyokudai2_ikkaidake = true;
	/// <summary>
	/// Starts the FPCT fire drain; set by taimatuFireDownTrigger and not cleared in this script.
	/// </summary>
	bool FPCT_taimatuFlag;
	/// <summary>
	/// Goes false when the FPCT fire's startSize reaches zero; every lighting step needs it, and
	/// only taimatuKaihuku sets it back.
	/// </summary>
	bool FPCT_taimatuTenkaFlag = true;
	float taimatuTimer = 0;
	/// <summary>
	/// The values taimatuKaihuku restores; Start does not apply them, so until the first refill the
	/// FPCT fire keeps its scene settings.
	/// </summary>
	float taimatu_startSize = 0.38f;
	float taimatu_startSpeed = 0.52f;
	float taimatu_lightIntensity = 1.2f;
	bool gaikotuFireDoubleTapFlag = false;
	bool gaikotuGenwakuGamenTenmetu = false;
	bool gaikotuGenwakuGamenTenmetu_ikkaidake = true;
	GameObject gaikotuGenwakuGamenTex;
	GameObject genwakuGaikotu1;
	float sumTime = 0;
	/// <summary>
	/// Game time since the last flash toggle; starting at 0.2 makes the first toggle come after 0.7
	/// s and later ones every 0.9 s.
	/// </summary>
	float intervalTime = 0.2f;
	GameObject FPC_GO;
	AudioSource FPC_Sound_AS;
	GameObject genwakuOdorokiSound_GO;
	AudioSource genwakuOdorokiSound_AS;
	bool genwakuOdorokiSound_oneShotFlag = true;
	/// <summary>
	/// Written by the trigger methods and lighting steps; the last step of Update turns it into
	/// actionIcon1's active state.
	/// </summary>
	bool ActionIconHyouzi = false;


	/// <summary>
	/// GameObject.Find only returns active objects, so every fire, light and the icon are found
	/// here before being hidden; a name missing from the scene leaves null, and the next
	/// GetComponent, SetActive or later use of it throws.
	/// </summary>
	void Start () {
		FPC_GO = GameObject.Find("First Person Controller");
		FPC_Sound_AS = FPC_GO.gameObject.GetComponent<AudioSource>();
		genwakuOdorokiSound_GO = GameObject.Find("genwakuOdorokiSound");
		genwakuOdorokiSound_AS = genwakuOdorokiSound_GO.gameObject.GetComponent<AudioSource>();
		genwakuGaikotu1 = GameObject.Find("GenwakuGaikotu1");
		actionIcon1_GO = GameObject.Find("actionIcon1");
		actionIcon1_GO.SetActive(false);
		genwakuSyokudai1_Lt_fire_GO = GameObject.Find("genwakuSyokudai_Lefht_fire");
		genwakuSyokudai1_Lt_light_GO = GameObject.Find("genwakuSyokudai_Left_light");
		genwakuSyokudai1_Lt_Sound_GO = GameObject.Find("genwakuSyokudai_Left_Sound");
		genwakuSyokudai1_Lt_Sound_AS = genwakuSyokudai1_Lt_Sound_GO.gameObject.GetComponent<AudioSource>();
		genwakuSyokudai1_Rt_fire_GO = GameObject.Find("genwakuSyokudai_Right_fire");
		genwakuSyokudai1_Rt_light_GO = GameObject.Find("genwakuSyokudai_Right_light");
		genwakuSyokudai1_Rt_Sound_GO = GameObject.Find("genwakuSyokudai_Right_Sound");
		genwakuSyokudai1_Rt_Sound_AS = genwakuSyokudai1_Rt_Sound_GO.gameObject.GetComponent<AudioSource>();
		genwakuHeya_tobiraRight_GO = GameObject.Find("genwakuHeya_tobiraRight");
		genwakuHeya_tobiraLeft_GO = GameObject.Find("genwakuHeya_tobiraLeft");

		SM_1_fire_GO = GameObject.Find("Syokudai_Mon_Right_fire");
		SM_1_light_GO = GameObject.Find("Syokudai_Mon_Right_light");
		SM_1_Sound_GO = GameObject.Find("Syokudai_Mon_Right_Sound");
		SM_1_Sound_AS = SM_1_Sound_GO.gameObject.GetComponent<AudioSource>();
		gaikotuHonoo_hasi_Right_GO = GameObject.Find("gaikotuHonoo_hasi_Right");
		gaikotuHonoo_hasi_Left_GO = GameObject.Find("gaikotuHonoo_hasi_Left");

		SM2_fire_GO = GameObject.Find("Syokudai_Mon2_fire");
		SM2_light_GO = GameObject.Find("Syokudai_Mon2_light");
		SM2_sound_GO = GameObject.Find("Syokudai_Mon2_sound");
		SM2_sound_AS = SM2_sound_GO.gameObject.GetComponent<AudioSource>();

		SM3_fire_GO = GameObject.Find("Syokudai_Mon3_fire");
		SM3_light_GO = GameObject.Find("Syokudai_Mon3_light");
		SM3_sound_GO = GameObject.Find("Syokudai_Mon3_sound");
		SM3_sound_AS = SM3_sound_GO.gameObject.GetComponent<AudioSource>();
		gaikotuHonoo_tobira_GO = GameObject.Find("gaikotuHonoo_tobira");

		FPCT_fire_GO = GameObject.Find("taimatu_fire");
		FPCT_light_GO = GameObject.Find("taimatu_light");
		FPCT_Light_L = FPCT_light_GO.GetComponent<Light>();
		gaikotuGenwakuGamenTex = GameObject.Find("GaikotuGenwakuGamen");
		genwakuSyokudai1_Lt_fire_GO.SetActive(false);
		genwakuSyokudai1_Lt_light_GO.SetActive(false);
		genwakuSyokudai1_Rt_fire_GO.SetActive(false);
		genwakuSyokudai1_Rt_light_GO.SetActive(false);
		SM_1_fire_GO.SetActive(false);
		SM_1_light_GO.SetActive(false);
		SM2_fire_GO.SetActive(false);
		SM2_light_GO.SetActive(false);
		SM3_fire_GO.SetActive(false);
		SM3_light_GO.SetActive(false);
	}
	
	/// <summary>
	/// Points are matched by the entered collider's object name, not its tag; each shows the action
	/// icon only if it can still act, and marks this object as inside that point.
	/// </summary>
	void OnTriggerEnter(Collider collider) {
		//左の燭台を灯す条件
		if (collider.gameObject.name == "genwakuSyokudai_Lt_Hantei1") {
			//実行ボタンを表示
			if (genwakuSyokudai1_Lt_Tenka_ikkaidake) {
				ActionIconHyouzi = true;
			}
			Debug.Log("genwakuSyokudai_Lt_Hantei1");
			genwakuSyokudai1_Lt_Tenka = true;
		}
		//右の燭台を灯す条件
		if (collider.gameObject.name == "genwakuSyokudai_Rt_Hantei1") {
			//実行ボタンを表示
			if (genwakuSyokudai1_Rt_Tenka_ikkaidake) {
				ActionIconHyouzi = true;
			}
			Debug.Log("genwakuSyokudai_Rt_Hantei1");
			genwakuSyokudai1_Rt_Tenka = true;
		}
		//Syokudai_Mon_Hantei1の場所からなら炎が付与出来る条件
		if (collider.gameObject.name == "Syokudai_Mon_Hantei1") {
			//実行ボタンを表示
			if (SM_1_Tenka_ikkaidake) {
				ActionIconHyouzi = true;
			}
			// Re-entering SM_1 after it is lit arms a refill of the FPCT fire, which Update
			// carries out on the next frame without any tap.
			if (SM_1_Tenka_zumi) {
				SM_1_Tenka_Kaihuku = true;
				//実行ボタンを表示
				ActionIconHyouzi = true;
			}
			Debug.Log("Syokudai_Mon_Hantei1");
			SM_1_Tenka = true;
		}
		//Syokudai_Mon2_Hantei1の場所からなら炎が付与出来る条件
		if (collider.gameObject.name == "Syokudai_Mon2_Hantei1") {
			//実行ボタンを表示
			if (SM2_Tenka_ikkaidake) {
				ActionIconHyouzi = true;
			}
			Debug.Log("Syokudai_Mon2_Hantei1");
			SM2_Tenka = true;
		}
		//Syokudai_Mon3_Hantei1の場所からなら炎が付与出来る条件
		if (collider.gameObject.name == "Syokudai_Mon3_Hantei1") {
			//実行ボタンを表示
			if (SM3_Tenka_ikkaidake) {
				ActionIconHyouzi = true;
			}
			Debug.Log("Syokudai_Mon3_Hantei1");
			SM3_Tenka = true;
		}
		//Syokudai_Mon2_Hantei1の場所からなら炎が付与出来る条件
		if (collider.gameObject.name == "Syokudai_Mon2_Hantei1") {
			//実行ボタンを表示
			if (SM2_Tenka_ikkaidake) {
				ActionIconHyouzi = true;
			}
			// Both Syokudai_Mon2_Hantei1 checks run on the same entry; this one also arms a refill
			// once SM2 is lit, and the SM3 pair below works the same way.
			if (SM2_Tenka_zumi) {
				SM2_Tenka_Kaihuku = true;
				//実行ボタンを表示
				ActionIconHyouzi = true;
			}
			Debug.Log("Syokudai_Mon2_Hantei1");
			SM2_Tenka = true;
		}
		//Syokudai_Mon3_Hantei1の場所からなら炎が付与出来る条件
		if (collider.gameObject.name == "Syokudai_Mon3_Hantei1") {
			//実行ボタンを表示
			if (SM3_Tenka_ikkaidake) {
				ActionIconHyouzi = true;
			}
			if (SM3_Tenka_zumi) {
				SM3_Tenka_Kaihuku = true;
				//実行ボタンを表示
				ActionIconHyouzi = true;
			}
			Debug.Log("Syokudai_Mon3_Hantei1");
			SM3_Tenka = true;
		}
		//FPCタイマツを下げるスイッチ
		if (collider.gameObject.name == "taimatuFireDownTrigger") {
			// Starts draining the FPCT fire and makes the genwaku doors close; those fires cannot
			// be relit to reopen them, since their _ikkaidake flags stay false.
			FPCT_taimatuFlag = true;
			Debug.Log("taimatuFireDownTrigger");

			//左右の扉を閉じる
			genwakuSyokudai1_tobiraModosu = true;
		}
		//タイマツ回復の燭台Tenka
		if (collider.gameObject.name == "taimatuKaihukuSyokudai1_Hantei1") {
			//実行ボタンを表示
			if (taimatuKaihukuSyokudai1_ikkaidake) {
				ActionIconHyouzi = true;
			}
			Debug.Log("taimatuKaihukuSyokudai1_Hantei1");
			// Refill points need no lighting first: the next Update refills, and _ikkaidake, reset
			// on exit, limits it to once per visit.
			taimatuKaihukuSyokudai1_kaihuku = true;
		}
		//タイマツ回復の燭台Tenka
		if (collider.gameObject.name == "taimatuKaihukuSyokudai2_Hantei2") {
			//実行ボタンを表示
			if (taimatuKaihukuSyokudai2_ikkaidake) {
				ActionIconHyouzi = true;
			}
			Debug.Log("taimatuKaihukuSyokudai2_Hantei2");
			taimatuKaihukuSyokudai2_kaihuku = true;
		}
	}
	/// <summary>
	/// Leaving a point hides the icon and stops taps acting there; SM and refill points also reset
	/// _ikkaidake so the next visit can act again, while genwaku points do not.
	/// </summary>
	void OnTriggerExit(Collider collider) {

		//左の燭台を灯す条件
		if (collider.gameObject.name == "genwakuSyokudai_Lt_Hantei1") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("genwakuSyokudai_Lt_Hantei1_exit");
			genwakuSyokudai1_Lt_Tenka = false;
		}
		//右の燭台を灯す条件
		if (collider.gameObject.name == "genwakuSyokudai_Rt_Hantei1") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("genwakuSyokudai_Rt_Hantei1_exit");
			genwakuSyokudai1_Rt_Tenka = false;
		}
		//Syokudai_Mon_Hantei1の場所から離れた
		if (collider.gameObject.name == "Syokudai_Mon_Hantei1") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("Syokudai_Mon_Hantei1_exit");
			SM_1_Tenka = false;
			SM_1_Tenka_Kaihuku = false;
			SM_1_Tenka_ikkaidake = true;
		}
		//Syokudai_Mon2_Hantei1の場所から離れた
		if (collider.gameObject.name == "Syokudai_Mon2_Hantei1") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("Syokudai_Mon2_Hantei1_exit");
			SM2_Tenka = false;
		}
		//Syokudai_Mon3_Hantei1の場所から離れた
		if (collider.gameObject.name == "Syokudai_Mon3_Hantei1") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("Syokudai_Mon3_Hantei1_exit");
			SM3_Tenka = false;
		}
		//Syokudai_Mon2_Hantei1の場所から離れた
		if (collider.gameObject.name == "Syokudai_Mon2_Hantei1") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("Syokudai_Mon2_Hantei1_exit");
			SM2_Tenka = false;
			SM2_Tenka_Kaihuku = false;
			SM2_Tenka_ikkaidake = true;
		}
		//Syokudai_Mon3_Hantei1の場所から離れた
		if (collider.gameObject.name == "Syokudai_Mon3_Hantei1") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("Syokudai_Mon3_Hantei1_exit");
			SM3_Tenka = false;
			SM3_Tenka_Kaihuku = false;
			SM3_Tenka_ikkaidake = true;
		}
		//タイマツ回復の燭台Tenka
		if (collider.gameObject.name == "taimatuKaihukuSyokudai1_Hantei1") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("taimatuKaihukuSyokudai1_Hantei1_exit");
			taimatuKaihukuSyokudai1_kaihuku = false;
			taimatuKaihukuSyokudai1_ikkaidake = true;
		}
		//タイマツ回復の燭台Tenka
		if (collider.gameObject.name == "taimatuKaihukuSyokudai2_Hantei2") {
			//実行ボタンを消す
			ActionIconHyouzi = false;
			Debug.Log("taimatuKaihukuSyokudai2_Hantei2_exit");
			taimatuKaihukuSyokudai2_kaihuku = false;
			taimatuKaihukuSyokudai2_ikkaidake = true;
		}
	}
	/// <summary>
	/// Puts the FPCT fire back to size 0.38, speed 0.52 and light 1.2 and allows lighting again;
	/// the drain keeps running, so it burns down again from these values.
	/// </summary>
	void taimatuKaihuku(){
		FPCT_fire_GO.particleSystem.startSize = taimatu_startSize;
		FPCT_fire_GO.particleSystem.startSpeed = taimatu_startSpeed;
		FPCT_Light_L.intensity = taimatu_lightIntensity;
		FPCT_taimatuTenkaFlag = true;
	
	}
	
	void Update () {

		//タップされた瞬間だけ反応する
		gaikotuFireDoubleTapFlag = false;
		// A double tap means exactly one touch whose tapCount is 2; a tap while two fingers are
		// down never counts.
		if (Input.touchCount == 1) {
			if (Input.GetTouch (0).tapCount == 2) {
				Debug.Log ("Single tap with one finger");
				gaikotuFireDoubleTapFlag = true;
			}
		}
		//左の燭台を灯す
		if (genwakuSyokudai1_Lt_Tenka && gaikotuFireDoubleTapFlag) {
			// Each lighting step clears the tap flag once its point matches, even if that point is
			// spent or the FPCT fire is out, so one tap lights at most one point, tried in this
			// order: inside both genwaku triggers with the left already lit, a tap lights nothing.
			if (genwakuSyokudai1_Lt_Tenka_ikkaidake && FPCT_taimatuTenkaFlag) {
				genwakuSyokudai1_Lt_fire_GO.SetActive (true);
				genwakuSyokudai1_Lt_light_GO.SetActive (true);
				genwakuSyokudai1_Lt_fire_GO.particleSystem.Play ();
				genwakuSyokudai1_Lt_Sound_AS.PlayOneShot (genwakuSyokudai1_Lt_Sound_AS.clip);

				//実行ボタンを消す
				ActionIconHyouzi = false;

				genwakuSyokudai1_Lt_Tenka_ikkaidake = false;
				genwakuSyokudai1_Lt_Tenka_zumi = true;
			}
			gaikotuFireDoubleTapFlag = false;


		}
		//右の燭台を灯す
		if (genwakuSyokudai1_Rt_Tenka && gaikotuFireDoubleTapFlag) {
			if (genwakuSyokudai1_Rt_Tenka_ikkaidake && FPCT_taimatuTenkaFlag) {
				genwakuSyokudai1_Rt_fire_GO.SetActive (true);
				genwakuSyokudai1_Rt_light_GO.SetActive (true);
				genwakuSyokudai1_Rt_fire_GO.particleSystem.Play ();
				genwakuSyokudai1_Rt_Sound_AS.PlayOneShot (genwakuSyokudai1_Rt_Sound_AS.clip);

				//実行ボタンを消す
				ActionIconHyouzi = false;

				genwakuSyokudai1_Rt_Tenka_ikkaidake = false;
				genwakuSyokudai1_Rt_Tenka_zumi = true;
			}
			gaikotuFireDoubleTapFlag = false;

		}
		//Syokudai_Mon_Hantei1の場所からならSyokudai_Monに炎を灯して。橋を下ろす
		if (SM_1_Tenka && gaikotuFireDoubleTapFlag) {
			if (SM_1_Tenka_ikkaidake && FPCT_taimatuTenkaFlag) {
				Debug.Log("sm1_tenka");
				SM_1_fire_GO.SetActive (true);
				SM_1_light_GO.SetActive (true);
				SM_1_fire_GO.particleSystem.Play ();
				SM_1_Sound_AS.PlayOneShot (SM_1_Sound_AS.clip);

				//実行ボタンを消す
				ActionIconHyouzi = false;

				SM_1_Tenka_ikkaidake = false;
				SM_1_Tenka_zumi = true;
			}
			gaikotuFireDoubleTapFlag = false;


		}
		//灯した後のSyokudai_Mon_Hantei1の場所ではタイマツの炎を回復する
		if (SM_1_Tenka && SM_1_Tenka_Kaihuku && SM_1_Tenka_ikkaidake) {
			// Runs without a tap on the first frame after a re-entry armed SM_1_Tenka_Kaihuku;
			// spending _ikkaidake blocks repeats until this object leaves.
			Debug.Log("taimatu kaihuku!");
			taimatuKaihuku();

			//実行ボタンを消す
			ActionIconHyouzi = false;

			SM_1_Tenka_ikkaidake = false;

		}
		//Syokudai_Mon2_Hantei1の場所からならSyokudai_Mon2に炎を灯す
		if (SM2_Tenka && gaikotuFireDoubleTapFlag) {
			if (SM2_Tenka_ikkaidake && FPCT_taimatuTenkaFlag) {
				SM2_fire_GO.SetActive (true);
				SM2_light_GO.SetActive (true);
				SM2_fire_GO.particleSystem.Play ();
				SM2_sound_AS.PlayOneShot (SM2_sound_AS.clip);

				//実行ボタンを消す
				ActionIconHyouzi = false;

				SM2_Tenka_ikkaidake = false;
				SM2_Tenka_zumi = true;
			}
			gaikotuFireDoubleTapFlag = false;


		}
		//灯した後のSyokudai_Mon2_Hantei1の場所ではタイマツの炎を回復する
		if (SM2_Tenka && SM2_Tenka_Kaihuku && SM2_Tenka_ikkaidake) {
			Debug.Log("taimatu kaihuku!");
			taimatuKaihuku();

			//実行ボタンを消す
			ActionIconHyouzi = false;

			SM2_Tenka_ikkaidake = false;
		}
		//Syokudai_Mon3_Hantei1の場所からならSyokudai_Mon3に炎を灯す
		if (SM3_Tenka && gaikotuFireDoubleTapFlag) {
			if (SM3_Tenka_ikkaidake && FPCT_taimatuTenkaFlag) {
				SM3_fire_GO.SetActive (true);
				SM3_light_GO.SetActive (true);
				SM3_fire_GO.particleSystem.Play ();
				SM3_sound_AS.PlayOneShot (SM3_sound_AS.clip);

				//実行ボタンを消す
				ActionIconHyouzi = false;

				SM3_Tenka_ikkaidake = false;
				SM3_Tenka_zumi = true;
			}
			gaikotuFireDoubleTapFlag = false;


		}
		//灯した後のSyokudai_Mon3_Hantei1の場所ではタイマツの炎を回復する
		if (SM3_Tenka && SM3_Tenka_Kaihuku && SM3_Tenka_ikkaidake) {
			Debug.Log("taimatu kaihuku!");
			taimatuKaihuku();

			//実行ボタンを消す
			ActionIconHyouzi = false;

			SM3_Tenka_ikkaidake = false;

		}
		//taimatuKaihukuSyokudai1_Hantei1の場所でタイマツ回復
		if (taimatuKaihukuSyokudai1_kaihuku && taimatuKaihukuSyokudai1_ikkaidake) {
			taimatuKaihuku();

			//実行ボタンを消す
			ActionIconHyouzi = false;

			taimatuKaihukuSyokudai1_ikkaidake = false;
			
		}
		//taimatuKaihukuSyokudai2_Hantei2の場所でタイマツ回復
		if (taimatuKaihukuSyokudai2_kaihuku && taimatuKaihukuSyokudai2_ikkaidake) {
			// This refill point also sets SM_1_hasiModosu, sending the SM_1 bridge back.
			taimatuKaihuku();

			//実行ボタンを消す
			ActionIconHyouzi = false;

			taimatuKaihukuSyokudai2_ikkaidake = false;
			//Syokudai_Mon_Hantei1からの橋を戻す
			SM_1_hasiModosu = true;
		}
		//左右の燭台に炎が付いたら
		if (genwakuSyokudai1_Lt_Tenka_zumi && genwakuSyokudai1_Rt_Tenka_zumi) {
			if(gaikotuGenwakuGamenTenmetu_ikkaidake) {
				gaikotuGenwakuGamenTenmetu = true;
				gaikotuGenwakuGamenTenmetu_ikkaidake = false;
			}

			//条件で左右の扉を開ける
			if(genwakuHeya_tobiraRight_GO.transform.localPosition.x < 53.6f) {
				// Doors slide at 8 units per game second until right x passes 53.6 and left x
				// passes -85; each stops on the first frame past its limit, so it can overshoot by
				// one frame's step.
				genwakuHeya_tobiraRight_GO.transform.localPosition += new Vector3(8*Time.deltaTime,0,0);
			}
			if(genwakuHeya_tobiraLeft_GO.transform.localPosition.x > -85   ) {
				genwakuHeya_tobiraLeft_GO.transform.localPosition += new Vector3(-8*Time.deltaTime,0,0);
			}
		} 
		// While flashing, the guiTexture toggles each time intervalTime reaches 0.9 s, and
		// FPC_Sound_AS plays at half pitch; nothing in this script restores that pitch.
		if (gaikotuGenwakuGamenTenmetu) {
			FPC_Sound_AS.pitch = 0.5f;
			intervalTime += Time.deltaTime;
			if(intervalTime >= 0.9f) {
				intervalTime = 0;
				gaikotuGenwakuGamenTex.guiTexture.enabled = !gaikotuGenwakuGamenTex.guiTexture.enabled;
			}
			// Both calls are scheduled again on every flashing frame; the first
			// GenwakuGamenTenmetu_off, 2 s after the flash began, clears the flag and stops new
			// scheduling, while calls already queued still run.
			Invoke("GenwakuGamenTenmetu_off",2);
			Invoke("gaikotuWoKesu",1.2f);

		}
		//燭台を戻す条件
		if (genwakuSyokudai1_tobiraModosu) {
			// Clearing both _zumi every frame keeps the opening step above from running, so the
			// doors only move back: right toward -2.9, left toward -33.
			genwakuSyokudai1_Lt_Tenka_zumi = false;
			genwakuSyokudai1_Rt_Tenka_zumi = false;
			//扉を閉じる
			if(genwakuHeya_tobiraRight_GO.transform.localPosition.x > -2.9f) {
				genwakuHeya_tobiraRight_GO.transform.localPosition += new Vector3(-8*Time.deltaTime,0,0);
			}
			if(genwakuHeya_tobiraLeft_GO.transform.localPosition.x < -33   ) {
				genwakuHeya_tobiraLeft_GO.transform.localPosition += new Vector3(8*Time.deltaTime,0,0);
			}
		}
		//橋を下げる条件左右の方
		if(SM_1_Tenka_zumi && !SM_1_hasiModosu) {
			// At 8 units per second the right bridge needs about 5.9 s to cover the 46.8 units
			// between -717 and -670.2; lowering stops for good once SM_1_hasiModosu is set.
			if(gaikotuHonoo_hasi_Right_GO.transform.localPosition.z > -717) {
				gaikotuHonoo_hasi_Right_GO.transform.localPosition += new Vector3(0,0,-8*Time.deltaTime);
			}
			if(gaikotuHonoo_hasi_Left_GO.transform.localPosition.z < -793   ) {
				gaikotuHonoo_hasi_Left_GO.transform.localPosition += new Vector3(0,0,8*Time.deltaTime);
			}
		}
		//橋を戻す条件左右
		if(SM_1_hasiModosu) {
			Debug.Log("modosu");
			if(gaikotuHonoo_hasi_Right_GO.transform.localPosition.z < -670.2f            ) {
				gaikotuHonoo_hasi_Right_GO.transform.localPosition += new Vector3(0,0,8*Time.deltaTime);
			}
			if(gaikotuHonoo_hasi_Left_GO.transform.localPosition.z > -840.8f    ) {
				gaikotuHonoo_hasi_Left_GO.transform.localPosition += new Vector3(0,0,-8*Time.deltaTime);
			}

		}

		//扉を開ける条件
		if (SM2_Tenka_zumi && SM3_Tenka_zumi) {
			// Needs both SM2 and SM3 lit; neither _zumi is cleared here, so the gate keeps rising
			// at 12 units per second until y passes 17.
			if(gaikotuHonoo_tobira_GO.transform.localPosition.y < 17) {
				gaikotuHonoo_tobira_GO.transform.localPosition += new Vector3(0,12*Time.deltaTime,0);
			}
		}

		//タイマツを下げる
		taimatuTimer += Time.deltaTime;
		// The drain runs when more than 0.01 s has passed since the last one but uses only this
		// frame's deltaTime; at 60 fps every frame drains, and startSize falls from 0.38 to zero
		// in about 19 s of game time.
		if (FPCT_taimatuFlag && taimatuTimer > 0.01f) {
			if(FPCT_fire_GO.particleSystem.startSize > 0) {
			FPCT_fire_GO.particleSystem.startSize += -0.02f*Time.deltaTime;
		}
			if(FPCT_fire_GO.particleSystem.startSpeed > 0) {
			FPCT_fire_GO.particleSystem.startSpeed += -0.02f*Time.deltaTime;
		}
			// Intensity drops 0.06 per second with no lower bound checked here.
			FPCT_Light_L.intensity += -0.06f*Time.deltaTime;
			if(FPCT_fire_GO.particleSystem.startSize <= 0) {
			FPCT_taimatuTenkaFlag = false;
			}
			taimatuTimer = 0;
		}
		//条件によって実行ボタンを表示させる
		if (ActionIconHyouzi) {
			actionIcon1_GO.SetActive(true);
		} else {
			actionIcon1_GO.SetActive(false);
		}
	}
	/// <summary>
	/// Hides GenwakuGaikotu1's renderer; invoked on every flashing frame, so it runs many times,
	/// but the sound plays only on the first call.
	/// </summary>
	void gaikotuWoKesu() {
		genwakuGaikotu1.renderer.enabled = false;
		if (genwakuOdorokiSound_oneShotFlag) {
			genwakuOdorokiSound_AS.PlayOneShot(genwakuOdorokiSound_AS.clip);
			genwakuOdorokiSound_oneShotFlag = false;
		}
	}
	void GenwakuGamenTenmetu_off() {
		gaikotuGenwakuGamenTenmetu = false;
		gaikotuGenwakuGamenTex.guiTexture.enabled = false;
	}

}
