/*
 * Lets a character controller push loose objects: on each hit against a non-kinematic rigidbody
 * not below it, the body's velocity is set to the horizontal move direction times pushPower, so
 * moving along (1,0,0) with power 3 gives (3,0,0).
 */
using UnityEngine;
[System.Serializable]  
public class objPush : MonoBehaviour {
	//--Control objeck pos values start  
	public float pushPower = 3;		//向や距離の調整
	//--Control objeck pos values end  
	
	public virtual void OnControllerColliderHit(ControllerColliderHit hit) {
	    Rigidbody body = hit.collider.attachedRigidbody;
	    // no rigidbody
	    if (body == null || body.isKinematic)
	        return;
	    // We dont want to push objects below us
	    if (hit.moveDirection.y < -0.3)
	        return;
	    // Calculate push direction from move direction,
	    // we only push objects to the sides never up and down
	    
	    var pushDir  = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
	    
	    // If you know how fast your character is trying to move,
	    // then you can also multiply the push velocity by that.
	    // Apply the push
	    body.velocity = pushDir * pushPower;
	}
	
	    public virtual void Main(){
	}
}
