/*
 * Each frame copies whether W is held into the Animator bool walkForwardFlag, so walking animates
 * only while held.
 */
using UnityEngine;

public class gaikotuAIAnime : MonoBehaviour {

	private Animator animator;


	// Use this for initialization
	void Start () {
		//Animatorコンポーネントをセット
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Without an Animator on this object, nothing runs.
		if (animator) {
			//wキーで前歩き実行
			if (Input.GetKey(KeyCode.W))
			{
				//walkForwardFlagをtrueにする
				animator.SetBool("walkForwardFlag", true);
			}
			else
			{
				//walkForwardFlagをfalseにする
				animator.SetBool("walkForwardFlag", false);
			}
		}
	}
}
