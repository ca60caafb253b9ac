/*
 * Each frame, once MovieSaiseiScript's flag is set, enables this object's GUI texture and starts
 * the music a single time.
 */
using UnityEngine;

public class otosianaMovieHyouzi : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared across instances and stops further plays after soundSaisei sets it.
	/// </summary>
	public static bool otosianaMovieSoundOnceFlag=false;

	// Use this for initialization
	void Start () {
		
	}


	void soundSaisei(){
		Debug.Log("otosianaMovieSoundOk");
		AudioController.PlayMusic("otosianaMovieSound");
		otosianaMovieSoundOnceFlag=true;		
	}

	// Update is called once per frame
	void Update () {
		Debug.Log(MovieSaiseiScript.otosianaMovieHyouziFlag);
		if(MovieSaiseiScript.otosianaMovieHyouziFlag && otosianaMovieSoundOnceFlag==false){
			guiTexture.enabled=true;	
			soundSaisei();
		}
	}
}
