/*
 * Each time moyouAwase1SadouArea raises its flag, rotates this object 120 degrees about Y, steps
 * the static counter 1→2→3→1 and clears the flag, so one raise gives one step. Every frame it
 * tells MoyouAwaseTrap whether the counter is at 3.
 */
using UnityEngine;

public class MoyouAwase1 : MonoBehaviour 
{
    public static int intMoyouAwaseKakunin = 1; //模様の確認用フラグ
    bool moyouAwaseKaiten1;

    void Start()
    {

    }

    void moyouAwase() //模様揃え関数
    {
    }

    void Update()
    {
        
        Vector3 angles1 = transform.eulerAngles;
        angles1.y += 120f;

        // Checked before the step below, so the trap sees a new value one frame later.
        if(intMoyouAwaseKakunin == 3)
        {
            MoyouAwaseTrap.moyouAwase1Flag = true;
        }
        else
        {
            MoyouAwaseTrap.moyouAwase1Flag = false;
        }

        //模様揃えの当たり判定エリアに触れていたら
        if(moyouAwase1SadouArea.MoyouAwase1SadouAreaFlag)
        {
            if(intMoyouAwaseKakunin < 3)
            {
                intMoyouAwaseKakunin++;
            }
            else
            {
                intMoyouAwaseKakunin = 1;
            }

            //角度の更新
            gameObject.transform.eulerAngles = angles1;
            moyouAwase1SadouArea.MoyouAwase1SadouAreaFlag = false;
        }
    }
}
