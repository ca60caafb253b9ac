/*
 * A death trigger. When the collider tagged FPCDeathColision enters, it sets the static
 * hitugiTenzyouDeathFlag and loads remains_gameover, where gameover_escape uses the flag to reload
 * remains_hitugiHeya.
 */
using UnityEngine;

public class hitugiTenzyouDeath : MonoBehaviour {

    public static bool hitugiTenzyouDeathFlag;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("FPCDeathColision"))
        {
            Debug.Log("hitugiTenzyouDeath");
            hitugiTenzyouDeathFlag = true;
            Application.LoadLevel("remains_gameover");
        }
    }

	// Update is called once per frame
	void Update () {
       

        
	}


}
