/*
 * Stages a one-time scare by a campfire when the player walks into this trigger. OnTriggerEnter
 * only raises a static flag, and Update acts on it in the next frame. Update lowers the player's
 * audio pitch and puts out the fire's particles, light and sound, then slowly regrows the
 * particles. It also watches two static flags on gaikotuOdorokiSound: when one rises it swaps a
 * placeholder for the prefab, and when the other rises it plays the scare sound once. Every object
 * is looked up by name in Start, so those names must exist in the scene.
 */
using UnityEngine;

public class gaikotuOdorokiTrigger : MonoBehaviour {

    /// <summary>
    /// Static, so a scene load does not reset it. Once Update clears it, only another script can
    /// make it true again, so the prefab is created at most once.
    /// </summary>
    public static bool gaikotuOdorokiBodyCreateFlag = true;
    public static bool gaikotuOdorokiTriggerEnter;
    private bool takibiFireFlag = false;
    public GameObject gaikotuOdorokiBodyPrefab;
    private GameObject gaikotuOkikaeMae;
    private GameObject gaikotuTakibiFire;
    private GameObject gaikotuTakibiLight;
    private GameObject gaikotuOdorokiSound_GO;
    private GameObject FPC_GO;
    private Light Takibi_light_l;
    private AudioSource takibiFire_AS;
    private AudioSource gaikotuOdorokiSound_AS;
    private AudioSource FPC_Sound_AS;
    private bool ikkaidake = true;
    private bool gaikotuOdorokiSoundPlayFlag = true;
	// Use this for initialization
	void Start () {
        gaikotuOkikaeMae = GameObject.Find("gaikotuOdorokiOkikaeMae");
        gaikotuTakibiFire = GameObject.Find("gaikotu_takibi_fire");
        gaikotuTakibiLight = GameObject.Find("gaikotu_takibi_light");
        gaikotuOdorokiSound_GO = GameObject.Find("gaikotuOdorokiSoundTrigger");
        FPC_GO = GameObject.Find("First Person Controller");
        Takibi_light_l = gaikotuTakibiLight.GetComponent<Light>();
        FPC_Sound_AS = FPC_GO.gameObject.GetComponent<AudioSource>();
        takibiFire_AS = gaikotuTakibiFire.gameObject.GetComponent<AudioSource>();
        gaikotuOdorokiSound_AS = gaikotuOdorokiSound_GO.gameObject.GetComponent<AudioSource>();
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gaikotuOdorokiTriggerEnter = true;
            Debug.Log("gaikotuOdorokiTrigger");
            
        }
    }

	// Update is called once per frame
	void Update () {
        if (gaikotuOdorokiTriggerEnter == true)
        {
            // The static entry flag stays true after entry, so ikkaidake limits this block to the
            // first frame.
            if (ikkaidake == true)
            {
                Debug.Log("kirikaeMasu");
                FPC_Sound_AS.pitch = 0.5f;
                ikkaidake = false;
                gaikotuTakibiFire.particleSystem.Stop();
                Takibi_light_l.enabled = false;
                takibiFireFlag = true;// fire1大きく
                takibiFire_AS.Stop();
            }
        }
        if (gaikotuOdorokiSound.gaikotuOtiruFlag == true)
        {
            if (gaikotuOdorokiBodyCreateFlag == true)
            {
                gaikotuOdorokiModelRespawn();// 怯える白骨を作成
                gaikotuOdorokiBodyCreateFlag = false;
            }
        }
        if (takibiFireFlag == true)
        {
            // Grows by 0.01 per frame, so the speed depends on frame rate. From 0.5 it reaches 1.1
            // after about 60 frames and then stops.
            if (gaikotuTakibiFire.particleSystem.startSize < 1.1f)
            {
                gaikotuTakibiFire.particleSystem.startSize += 0.01f;
            }
        }
        if (gaikotuOdorokiSound.gaikotuOdorokiSoundFlag == true)
        {
            if (gaikotuOdorokiSoundPlayFlag == true)
            {
                gaikotuOdorokiSound_AS.PlayOneShot(gaikotuOdorokiSound_AS.clip);
            }
            // This is cleared outside the inner check, so PlayOneShot fires only on the first
            // frame the sound flag is seen true.
            gaikotuOdorokiSoundPlayFlag = false;
        }
        
	}

    void gaikotuOdorokiModelRespawn()
    {
        // Hides the placeholder, then uses its position and rotation so the prefab appears exactly
        // where the placeholder stood.
        gaikotuOkikaeMae.SetActive(false);
        Instantiate(gaikotuOdorokiBodyPrefab, gaikotuOkikaeMae.transform.position, gaikotuOkikaeMae.transform.rotation);
    }
}
