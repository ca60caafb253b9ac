/*
 * Deactivates this object and all its children once the static hitugiTakaraSakuzyoFlag is true,
 * after which this Update stops running.
 */
using UnityEngine;

public class hitugi_takara_sakuzyo : MonoBehaviour {

    public static bool hitugiTakaraSakuzyoFlag;

	// Use this for initialization
	void Start () {
	
	}


	// Update is called once per frame
	void Update () {
        if (hitugiTakaraSakuzyoFlag == true)
        {
            gameObject.SetActiveRecursively(false);
        }
	
	}
}
