/*
 * Loops this object's GUITexture through frames, picking each frame from total game time times
 * framesPerSecond, wrapping at the end.
 */
using UnityEngine;

[System.Serializable]
public class logoMoziTenmetu1 : MonoBehaviour {

	public Texture2D[] frames;

	public float framesPerSecond = 10f;
	
	public virtual void Start()
{
	}
	
	public virtual void Update()
{
		int index = (int)(Time.time * framesPerSecond);
		index = index % frames.Length;
		GetComponent<GUITexture>().texture = frames[index];
	}

	public virtual void Main(){
	}
}
