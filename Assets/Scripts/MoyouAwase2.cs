/*
 * Rotates this object 120 degrees about y each time moyouAwase2SadouArea raises its flag, and
 * steps a counter through 1, 2, 3 and back to 1. MoyouAwaseTrap is told this piece matches while
 * the counter is 1.
 */
using UnityEngine;

public class MoyouAwase2 : MonoBehaviour
{
		private bool moyouAwaseKaiten2 = false;
		public static int intMoyouAwaseKakunin = 1;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
		Vector3 rot2 = transform.eulerAngles;
		rot2.y = rot2.y + 120f ;
			// The flag is tested before this frame's step, so it shows the count from before any
			// turn made below.
			if(intMoyouAwaseKakunin == 1){
			MoyouAwaseTrap.moyouAwase2Flag = true;
			}else{
			MoyouAwaseTrap.moyouAwase2Flag = false;
			}
			if(moyouAwase2SadouArea.MoyouAwase2SadouAreaFlag){
			if(intMoyouAwaseKakunin < 3){
			intMoyouAwaseKakunin++;
			}else{
			intMoyouAwaseKakunin =1;
			}
				gameObject.transform.eulerAngles = rot2;
				moyouAwase2SadouArea.MoyouAwase2SadouAreaFlag = false;
			}
        }
}
