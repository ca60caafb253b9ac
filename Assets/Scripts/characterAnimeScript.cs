/*
 * Each frame copies four held keys (W, S, Space, LeftShift) into four Animator bools
 * independently, so several can be true together and each returns to false once its key is
 * released.
 */
using UnityEngine;

public class characterAnimeScript : MonoBehaviour {

	private Animator animator;

	void Start () 
	{
		//Animatorコンポーネントをセット
		animator = GetComponent<Animator>();
	}

	/// <summary>
	/// Every flag is rewritten every frame, so the Animator always matches current key state.
	/// </summary>
	void Update () 
	{
		// A missing Animator skips all flag updates without error.
		if (animator) {

			//キーが押されている間、アニメーションを再生する
			//-----------wキーで前歩き実行----------
			if (Input.GetKey (KeyCode.W)) {
				//walkForwardFlagをtrueにする
				animator.SetBool ("walkForwardFlag", true);
			} else {
				//walkForwardFlagをfalseにする
				animator.SetBool ("walkForwardFlag", false);
			}

			//-----------sキーで後ろ歩き実行----------
			if (Input.GetKey (KeyCode.S)) {
				//walkBackwordFlagをtrueにする
				animator.SetBool ("walkBackwordFlag", true);
			} else {
				//walkBackwordFlagをfalseにする
				animator.SetBool ("walkBackwordFlag", false);
			}

			//---------spaceキーでジャンプ実行--------
			if (Input.GetKey (KeyCode.Space)) {
				//jumpFlagをtrueにする
				animator.SetBool ("jumpFlag", true);
			} else {
				//jumpFlagをfalseにする
				animator.SetBool ("jumpFlag", false);
			}

			//------------LeftShiftキーで走る------------
			if (Input.GetKey (KeyCode.LeftShift)) {
				//sprintFlagをtrueにする
				animator.SetBool ("sprintFlag", true);
			} else {
				//sprintFlagをfalseにする
				animator.SetBool ("sprintFlag", false);
			}


		}
	}
}
