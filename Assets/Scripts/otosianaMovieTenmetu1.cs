/*
 * While MovieSaiseiScript's static flag is set, loops this object's GUITexture through frames by
 * the time since the flag was first seen, logging each index; once the index passes 98 it loads
 * the remains_gameover scene.
 */
using UnityEngine;

[System.Serializable]
public class otosianaMovieTenmetu1 : MonoBehaviour {

	public Texture2D[] frames;

	public float framesPerSecond = 10f;
	private MovieSaiseiScript movieSaiseiScript;
	private float movieTime;
	
	public virtual void Start()
{
	}
	
	public virtual void Update()
{
		movieSaiseiScript = (MovieSaiseiScript) GetComponent("MovieSaiseiScript");
		if(MovieSaiseiScript.otosianaMovieHyouziFlag){
			movieTime += Time.deltaTime;
			var index = (int) (movieTime * framesPerSecond);
			
			index = index % frames.Length;
			GetComponent<GUITexture>().texture = frames[index];
			Debug.Log(index);
			
			if(index > 98){
				Debug.Log("gameOver");
				Application.LoadLevel("remains_gameover");
			}
		}
	}

	public virtual void Main(){
	}
}
