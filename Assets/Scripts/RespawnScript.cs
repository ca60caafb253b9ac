/*
 * Moves the player between scenes by collider tag. Each time the player's CharacterController
 * touches a collider, the tags are checked in turn. A match shows the shared loading texture and
 * loads a scene either at once or through a delayed Invoke. Two static route flags on
 * globalHensuu1 record whether the player last entered the tetuyari trap or the moyouAwase trap.
 * The two route-change colliders read those flags to choose the next room. The remains_loadGamen
 * object must exist, because every branch enables its texture.
 */
using UnityEngine;

public class RespawnScript : MonoBehaviour
{
    private GameObject loadGamenGUI;
   
	// Use this for initialization
    void Start()
    {
        loadGamenGUI = GameObject.Find("remains_loadGamen");
    }

    /// <summary>
    /// A GameObject carries one tag, so at most one of these branches acts per hit. The delayed
    /// branches keep the loading texture on screen for 1.5 or 2 seconds before the switch.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
    //ドアを開けるまでの探索部分　doukutuke1key3　
			if (hit.gameObject.CompareTag("doukutuheyaLoadCol"))
			{
			 Debug.Log("dokutuheyaLoad");
				loadGamenGUI.guiTexture.enabled = true;
                Invoke("SceneLoadTetuyari", 2f);
			}

        //Key1
			if (hit.gameObject.CompareTag("yumiyaTrapLoadCol"))
			{
				Debug.Log("yumiyaTrapLoad");
				loadGamenGUI.guiTexture.enabled = true;
				Application.LoadLevel("remains_yumiyaTrap");
			}
        //Key1
			if (hit.gameObject.CompareTag("kabeotoshiTrapLoadCol"))
			{
				Debug.Log("kabeotoshiTrapLoad");
				loadGamenGUI.guiTexture.enabled = true;
				Application.LoadLevel("remains_kabeotoshiTrap");
			}

        //開かずの倉庫　keyX
			if (hit.gameObject.CompareTag("DoorOnoTrapLoadCol"))
			{
             Debug.Log("DoorOnoTrapLoad");
                loadGamenGUI.guiTexture.enabled = true;
                Invoke("SceneLoadDoorOnoTrap", 2f);
			}
        //スイッチON部屋
			if (hit.gameObject.CompareTag("switchDoorOpen_respawnCol"))
			{
                Debug.Log("switchDoorOpen_respawnCol_load");
				loadGamenGUI.guiTexture.enabled = true;
                Application.LoadLevel("remains_switchDoorOpen");
			}

			if (hit.gameObject.CompareTag("hitugiHeya_respawnCol"))
            {
            Debug.Log("hitugiHeya_respawnCol_load");
                   
            loadGamenGUI.guiTexture.enabled = true;
            Invoke("SceneLoadHitugiHeya", 2f);
			}

        //クモ巣部屋
			if (hit.gameObject.CompareTag("kumo_su_heyaLoad"))
			{
				Debug.Log("kumo_su_heyaLoad");
				loadGamenGUI.guiTexture.enabled = true;
				Application.LoadLevel("remains_Kumo_su_heya");
			}

        //もよおしわせチュートリアルへ
			if (hit.gameObject.CompareTag("moyouAwaseTutorialLoad"))
			{
				Debug.Log("remains_moyouawaseTutorial");
				loadGamenGUI.guiTexture.enabled = true;
				Application.LoadLevel("remains_moyouawaseTutorial");
			}

		//ガイコツ元和
			if (hit.gameObject.CompareTag("gaikotuGenwakuLoad"))
			{
				Debug.Log("remains_gaikotuGenwakuMap");
				loadGamenGUI.guiTexture.enabled = true;
				Invoke("SceneLoadGaikotuGenwaku", 2f);
			}

        //根気わな　やぐら・やり
			if (hit.gameObject.CompareTag("tetuyariTrapHeyaLoadCol"))
            {
			//spawn値の根気１
			Debug.Log ("tetuyariTrapLoad");
            loadGamenGUI.guiTexture.enabled = true;
            Application.LoadLevel("remains_tetuyariTrap");
			// The two route flags are always written as an opposite pair, so after either trap
			// room is entered exactly one of them is true. These assignments still run after the
			// LoadLevel call above.
			globalHensuu1.TetuyariRootFlag = true;
			globalHensuu1.MoyouAwaseRootFlag = false;
            }

        //もよおし　分岐
			if (hit.gameObject.CompareTag("moyouAwaseTrapLoadCol"))
			{
				//spawn値の根気２
				Debug.Log("remains_moyouAwaseTrap");
				loadGamenGUI.guiTexture.enabled = true;
				Invoke("SceneLoadMoyou", 1.5f);
				globalHensuu1.MoyouAwaseRootFlag = true;
				globalHensuu1.TetuyariRootFlag = false ;
			}
        //根気側からもよう録条件を到達する
			if (hit.gameObject.CompareTag("rootHenkouTetuyariLoad"))
			{
				// Example: a player who came by the moyouAwase route (MoyouAwaseRootFlag true) is
				// sent on to remains_tetuyariTrap, while the tetuyari route leads to
				// remains_tuuroOnoTrap. If neither flag is set, this collider does nothing.
				if(globalHensuu1.MoyouAwaseRootFlag){
				Debug.Log("rootHenkouTetuyariLoad");
				loadGamenGUI.guiTexture.enabled = true;
				Application.LoadLevel("remains_tetuyariTrap");
				}if(globalHensuu1.TetuyariRootFlag)            
				{
					Debug.Log("tuuroOnoTrapLoad");
					loadGamenGUI.guiTexture.enabled = true;
					Application.LoadLevel("remains_tuuroOnoTrap");
				}
			}
			//もよおし側から根気条件を到達する
			if (hit.gameObject.CompareTag("rootHenkouMoyouAwaseRootLoad"))
			{
				// Mirror of the branch above: the tetuyari route goes on into
				// remains_moyouAwaseTrap, and the moyouAwase route goes to remains_tuuroOnoTrap.
				if(globalHensuu1.TetuyariRootFlag){
					//根気わなルート
					Debug.Log("remains_moyouAwaseTrap");
					loadGamenGUI.guiTexture.enabled = true;
					Application.LoadLevel("remains_moyouAwaseTrap");
				}if(globalHensuu1.MoyouAwaseRootFlag){
					//迂廻ルート
					Debug.Log("tuuroOnoTrapLoad");
					loadGamenGUI.guiTexture.enabled = true;
					Application.LoadLevel("remains_tuuroOnoTrap");
                }
            }
     }
		/// <summary>
		/// These methods are called only through Invoke by string name, so renaming one silently
		/// stops its delayed load.
		/// </summary>
		private void SceneLoadTetuyari()
		{
			Application.LoadLevel("remains_doukutuHeya");
		}
    	private void SceneLoadMoyou()
		{
			Application.LoadLevel("remains_moyouAwaseTrap");
		}
     	private void SceneLoadGaikotuGenwaku()
		{
			Application.LoadLevel("remains_gaikotuGenwakuMap");
		}
		private void SceneLoadDoorOnoTrap()
		{
			Application.LoadLevel("remains_doorOnoTrap");
		}
		private void SceneLoadHitugiHeya()
		{
			Application.LoadLevel("remains_hitugiHeya");
		}
}
