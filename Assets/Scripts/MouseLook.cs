/*
 * The look script that mobileCameraControl gets as a component. It holds the static flag that
 * mobileCameraControl raises while a right-half finger turns the view.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {

	public static bool rotationYrightTouchFlag;
}
