/*
 * Works like MoyouAwase2 but reports a match to MoyouAwaseTrap only while its own static counter
 * is 2. A press raises the counter by one and turns the object 120 degrees.
 */
using UnityEngine;

public class MoyouAwase3 : MonoBehaviour
{
        private bool moyouAwaseKaiten3 = false;
		private bool moyouAwaseKaiten3Flag = false;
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

			// The counter starts at 1, so one press makes this 2 and two more presses wrap it
			// through 3 back to 1.
			if(intMoyouAwaseKakunin == 2){
			MoyouAwaseTrap.moyouAwase3Flag = true;
			}else{
			MoyouAwaseTrap.moyouAwase3Flag = false;
			}
			if(moyouAwase3SadouArea.MoyouAwase3SadouAreaFlag){
			if(intMoyouAwaseKakunin < 3){
			intMoyouAwaseKakunin++;
			}else{
			intMoyouAwaseKakunin =1;
			}
				gameObject.transform.eulerAngles = rot2;
				moyouAwase3SadouArea.MoyouAwase3SadouAreaFlag = false;
			}
        }
}
