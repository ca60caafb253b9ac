/*
 * Runs on the game-over screen and turns a touch into a restart of the stage where the player
 * died. Each death script raises its own static flag before loading the game-over scene. This
 * Update reads those flags in a fixed order and, for each one that is true, shows the loading
 * texture and loads the matching stage. Each branch also clears its flag, and some reset
 * deathCamera's statics. If several flags are true in one frame, every matching branch runs and
 * calls LoadLevel in turn.
 */
using UnityEngine;

public class gameover_escape : MonoBehaviour {


    private GameObject loadGamenGUI;
    /// <summary>
    /// Latches true on the first touch that begins and is never cleared. After that, any frame with
    /// a finger down runs the restart checks again.
    /// </summary>
    private bool gameOverTouchbool;
    public static bool GameOverEscapeFlag;// これだけ他のマップへ持っていけるように使う。シーンはそのマップに飛ばす
   
	// Use this for initialization
	void Start () {
        loadGamenGUI = GameObject.Find("remains_loadGamen");
	}
	
	// Update is called once per frame
	void Update () {
        // Everything below, including the latched flag, is checked only while at least one touch
        // is present.
        if (Input.touchCount > 0)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Began)
            {
                gameOverTouchbool = true;
              
            }
            if (gameOverTouchbool == true)
            {
                Debug.Log("gameover_escape");
                // The flags of doorOnoTrap, doorOnoTrapSadouArea, tetuyariSound1Script and
                // yumiyaTrapSound are cleared on every restart, whichever stage is chosen.
                doorOnoTrap.pushedEkeyFlag = false;
                doorOnoTrapSadouArea.doorOnoTrapSadouFlag = false;
                tetuyariSound1Script.tetuyariSoundOnceFlag = false;
                yumiyaTrapSound.yumiyaSoundOnceFlag = false;
                if (tetuyariTrap.tetuyariTrapFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    Application.LoadLevel("remains_tetuyariTrap");
                    // Sets deadBodyCreateFlag and clears DeathCameraKirikae on deathCamera.
                    deathCamera.deadBodyCreateFlag = true;
                    deathCamera.DeathCameraKirikae = false;
                    tetuyariTrap.tetuyariTrapFlag = false;
                    GameOverEscapeFlag = false;
                }
                if (yumiyaTrapGameover.yumiyaTrapFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    Application.LoadLevel("remains_yumiyaTrap");
                    deathCamera.deadBodyCreateFlag = true;
                    deathCamera.DeathCameraKirikae = false;
                    yumiyaTrapGameover.yumiyaTrapFlag = false;
                    GameOverEscapeFlag = false;
                }
                if (FallDeath.kabeotoshiFallDeathFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    FallDeath.kabeotoshiFallDeathFlag = false;
                    Application.LoadLevel("remains_kabeotoshiTrap");
                }
                // This branch does not touch deathCamera.
                if (TuuroOnoTrap.tuuroOnoTrapFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    TuuroOnoTrap.tuuroOnoTrapFlag = false;
                    Application.LoadLevel("remains_tuuroOnoTrap");
                }

                if (FallDeath.doorOnoTrapFallDeathFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    FallDeath.doorOnoTrapFallDeathFlag = false;
                    Application.LoadLevel("remains_doorOnoTrap");
                }
                if (doorOnoGameOver.doorOnoTrapGameOverFlag1 == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    Application.LoadLevel("remains_doorOnoTrap");
                    deathCamera.deadBodyCreateFlag = true;
                    deathCamera.DeathCameraKirikae = false;
                    doorOnoGameOver.doorOnoTrapGameOverFlag1 = false;
                    GameOverEscapeFlag = false;
                }

                // A fall in the goal map also reloads remains_doorOnoTrap.
                if (FallDeath.goalMapFallDeathFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    FallDeath.goalMapFallDeathFlag = false;
                    Application.LoadLevel("remains_doorOnoTrap");
                }

                if (hitugiTenzyouDeath.hitugiTenzyouDeathFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    Application.LoadLevel("remains_hitugiHeya");
                    hitugiTenzyouDeath.hitugiTenzyouDeathFlag = false;
                    // Also clears playerTakaraHakken.kakusimonTouchSadouFlag, so the reloaded
                    // hitugiHeya stage starts with that flag off. kakusiMon.Start clears it as
                    // well.
                    playerTakaraHakken.kakusimonTouchSadouFlag = false;
                   
                }
                if (Yari_Hantei.MoyouAwaseTetuyariDeathFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    Application.LoadLevel("remains_moyouawaseTutorial");
                    deathCamera.deadBodyCreateFlag = true;
                    deathCamera.DeathCameraKirikae = false;
                    Yari_Hantei.MoyouAwaseTetuyariDeathFlag = false;
                    GameOverEscapeFlag = false;
                }
                // Both moyouawase deaths reload remains_moyouawaseTutorial, but only the spear
                // branch above resets deathCamera.
                if (Ball_Death.moyouAwaseBallTenzyouDeathFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    Application.LoadLevel("remains_moyouawaseTutorial");
                    Ball_Death.moyouAwaseBallTenzyouDeathFlag = false;
                }

                if (FallDeath.GenwakuDeathPlaneFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    FallDeath.GenwakuDeathPlaneFlag = false;
                    Application.LoadLevel("remains_gaikotuGenwakuMap");
                }
                // The last check. Like the tetuyari branch it resets deathCamera and
                // GameOverEscapeFlag, and it also clears its own flag.
                if (GaikotuAI_Script.gaikotuNiKorosaretaFlag == true)
                {
                    loadGamenGUI.guiTexture.enabled = true;
                    Application.LoadLevel("remains_gaikotuGenwakuMap");
                    deathCamera.deadBodyCreateFlag = true;
                    deathCamera.DeathCameraKirikae = false;
                    GaikotuAI_Script.gaikotuNiKorosaretaFlag = false;
                    GameOverEscapeFlag = false;
                }
              
            }
            
        }
           
        
	}
}
