/*
 * The ceiling-ball death of the pattern stage. When the collider tagged FPCDeathColision enters,
 * it sets the static moyouAwaseBallTenzyouDeathFlag and loads remains_gameover, where
 * gameover_escape uses the flag to reload remains_moyouawaseTutorial.
 */
using UnityEngine;

public class Ball_Death : MonoBehaviour {

    public static bool moyouAwaseBallTenzyouDeathFlag;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("FPCDeathColision"))
        {
            Debug.Log("moyouAwaseBallTenzyouDeath");
            moyouAwaseBallTenzyouDeathFlag = true;
            Application.LoadLevel("remains_gameover");
        }
    }
}
