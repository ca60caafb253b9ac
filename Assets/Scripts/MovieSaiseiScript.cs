/*
 * The pitfall. When the Player-tagged object enters its trigger, it raises the static flag that
 * otosianaMovieHyouzi and otosianaMovieTenmetu1 read to show the movie.
 */
using UnityEngine;

public class MovieSaiseiScript : MonoBehaviour {

	public static bool otosianaMovieHyouziFlag;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			otosianaMovieHyouziFlag = true;
			Debug.Log("otosianaMovieHyouzi");
		}
	}
}
