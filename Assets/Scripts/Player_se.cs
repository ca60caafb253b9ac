/*
 * Plays a one-shot sound for each static request flag that other scripts set, then clears that
 * flag so each request plays once. The Tetsuyari_Sasaru sound also sets
 * Yari_Hantei.Tetsuyari_deslog.
 */
using UnityEngine;

public class Player_se : MonoBehaviour {

    public AudioClip Sasaru_Mu;
    public AudioClip Switch_Mu;
    public AudioClip Press_Mu;

    public static bool Tetsuyari_Sasaru = false;
    public static bool Switch_Humu;
    public static bool Wall_Press;

    void Update ()
    {
        if (Player_se.Tetsuyari_Sasaru)
        {
            gameObject.audio.PlayOneShot(Sasaru_Mu);
            Tetsuyari_Sasaru = false;
			Yari_Hantei.Tetsuyari_deslog=true;
        }
        if (Player_se.Switch_Humu)
        {
            gameObject.audio.PlayOneShot(Switch_Mu);
            Switch_Humu = false;
        }
        if (Player_se.Wall_Press)
        {
            gameObject.audio.PlayOneShot(Press_Mu);
            Wall_Press = false;
        }
    }
}
