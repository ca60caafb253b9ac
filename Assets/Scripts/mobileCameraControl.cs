/*
 * Turns touches into walking, jumping and camera turning for a CharacterController. Each frame, a
 * jump-button tap requests a jump, and a left-half finger becomes a joystick whose images follow
 * it. A right-half finger turns the view. Stored finger ids link later touches back to the finger
 * that began them. After the touch loop, the look angles rotate the body and camera pivot. Then
 * stick input, gravity and jump velocity go into one Move call.
 */
using UnityEngine;

[System.Serializable]
public class mobileCameraControl : MonoBehaviour {
	public Transform cameraPivot;
	public float speed = 4;
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 cameraVelocity;
	private Vector3 velocity;
	private bool canJump = true;
	public float movementOriginX = .0f;
	public float movementOriginY = .0f;
	private MouseLook mouseLook;
	/// <summary>
	/// Finger ids are boxed as object; -1 marks a released finger, and the start value is null.
	/// </summary>
	public object rightFingerID;
	public object leftFingerID;
	public Vector2 leftFingerCenter;
	public Vector2 mDiff;
	/// <summary>
	/// Stick radius in pixels: a drag this far from the touch start gives full input.
	/// </summary>
	public int moveStickDiff = 100;
	public Vector2 leftFingerInput;
	public Vector2 rightFingerInput;
	public GUITexture moveOutline;
	public GUITexture movePad;
	public GUITexture jumpButton;
	
	public float rotationX;
	public float rotationY;
	public float  originalRotation;
	public float  originalRotationY;
	
	public Vector3 moveDirection = Vector3.zero;
	public bool jump;
	public bool doubleJump;
	public float jumpSpeed = 25;
	
	public Vector3 velocityJ;
	public bool doubleJumpingEnabled = true;
	public bool jumpingEnabled = true;
	
	public virtual void Start()
	{
		thisTransform = (Transform) GetComponent(typeof(Transform));
		character = (CharacterController) GetComponent(typeof(CharacterController));
		
		originalRotation = transform.rotation.eulerAngles.y;
		originalRotationY = transform.rotation.eulerAngles.x;
		//Setting of the button position
		movePad.transform.position = new Vector2(-1,-1);
		moveOutline.transform.position = new Vector2(-1,-1);
		jump=false;
		doubleJump=false;
			
	}

	public virtual void Update() {
		mouseLook = (MouseLook) GetComponent("MouseLook");
		
		Vector3 pos;
		rightFingerInput = new Vector2(0,0);
		foreach(Touch touch in Input.touches){
			if(touch.phase==TouchPhase.Began ){		
				// The jump button is tested first, so a tap on it never starts the stick or camera
				// finger on either half.
				if(jumpButton.HitTest(touch.position)){
					jump =true;
				}else if(touch.position.x < Screen.width*1/2){	//if left screen is pushed
					leftFingerID =touch.fingerId;
					leftFingerCenter = touch.position;
					//-- setting the button(move button) to touch location start
					float posX = touch.position.x/Screen.width ;
					pos = moveOutline.transform.position; pos.x = posX; moveOutline.transform.position = pos;
					float posY = touch.position.y/Screen.height;
					pos = moveOutline.transform.position; pos.y = posY; moveOutline.transform.position = pos;
					posX = touch.position.x/Screen.width ;
					pos = movePad.transform.position; pos.x = posX; movePad.transform.position = pos;
					posY = touch.position.y/Screen.height;
					pos = movePad.transform.position; pos.y = posY; movePad.transform.position = pos;
					//-- setting the button(move button) to touch location end
				}else{
					rightFingerID = touch.fingerId;
					MouseLook.rotationYrightTouchFlag = true;
				}
			}else if(touch.phase==TouchPhase.Moved){
				if(touch.position.x < Screen.width*1/2){			//left screen phase
					// The ids are objects, so == would compare references; the Boo runtime helper
					// compares them instead.
					if( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(leftFingerID , touch.fingerId)){
						//-- calculate fingar location manner start
						mDiff = touch.position - leftFingerCenter;	//get diffrence between start and current position
					  	//-- calculate fingar location manner start
				  		//-- getting Fraction num
					  	var magLength = mDiff.magnitude;		//get diffrence value
					  	// m is the drag as a percent of moveStickDiff: with 100, a 50-pixel drag
					  	// gives input length 0.5, and 250 pixels is capped to length 1.
					  	var m =(magLength*100)/moveStickDiff;	//floot
					  	//-- getting Fraction num end

					  	//-- first, judge the stickdif value is over 100 then is  limited to 100 start
					 	 if(m<=100){
							leftFingerInput = mDiff.normalized * m / 100;
					 	 }else{
					 	 	m=100;
							leftFingerInput = mDiff.normalized * m / 100;
					 	}
					 	//-- first, judge the stickdif value is over 100 Then limit to 100 end
				  
	           			//setting pos start for GUI texture
				  		float posX = (leftFingerCenter.x/Screen.width) + (mDiff.normalized.x*m/100 *moveStickDiff/Screen.width);
				  		pos = movePad.transform.position; pos.x = posX; movePad.transform.position = pos;
				  		float posY = (leftFingerCenter.y/Screen.height) + (mDiff.normalized.y*m/100 * moveStickDiff/Screen.height);
				  		pos = movePad.transform.position; pos.y = posY; movePad.transform.position = pos;
				  		//setting pos end for GUI texture
					}
				}else{
					if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(rightFingerID , touch.fingerId)){
						// Frame motion scaled by frame time; a frame without motion gives none.
						rightFingerInput = touch.deltaPosition * Time.smoothDeltaTime;
					}
				}
			}else if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended ){
				//if left moving finger is loase, it escape from screen
				if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(touch.fingerId , leftFingerID)){
					movePad.transform.position = new Vector2(-1,-1);
					moveOutline.transform.position = new Vector2(-1,-1);
					leftFingerID = -1;
					leftFingerInput = new Vector2(0,0);
				}
				//if right rotation finger is lost, it escape from screen
				if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(touch.fingerId , rightFingerID)){
					rightFingerID = -1;
					MouseLook.rotationYrightTouchFlag =false;
				}
			}
		}

		rotationX += rightFingerInput.x * 15;										
		rotationY -= rightFingerInput.y * 15;										
		// Each unit of finger input moves the angle 15 degrees, and pitch stays within 55 degrees
		// up or down.
		rotationY = Mathf.Clamp(rotationY,-55.0f,55.0f);
  		// Slerp by 0.10 each frame closes a tenth of the remaining angle, easing the turn.
  		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(rotationY,	
  								originalRotation + rotationX ,0),0.10f);


		cameraPivot.localRotation = Quaternion.Slerp(cameraPivot.localRotation,
	  								Quaternion.Euler(cameraPivot.localRotation.x-rotationY,0, 0), 0.10f);
			
  		moveDirection = thisTransform.TransformDirection(new Vector3(leftFingerInput.x, 0, leftFingerInput.y));
  		moveDirection *= speed;
  		// Gravity is added as a constant velocity every frame, separate from the falling jump
  		// velocity below.
  		moveDirection+=Physics.gravity ;
  		if(character.isGrounded)
  		{
  			doubleJump=false;
  			if (jump && jumpingEnabled)
  			{
  				// A jump keeps a third of current velocity and sets upward speed to jumpSpeed;
  				// with 25 and gravity -9.81, net rise starts near 15.2.
  				velocityJ=character.velocity/3;
  				velocityJ.y = jumpSpeed;
  			}
  			else velocityJ=new Vector3(0,0,0);
  		}
  		else
  		{
  			// In the air one more jump is allowed until landing clears doubleJump; the jump
  			// velocity then falls by gravity each frame.
  			if(!doubleJump)
  			if (jump && doubleJumpingEnabled)
  			{
  				velocityJ=character.velocity/3;
  				velocityJ.y = jumpSpeed;
  				doubleJump=true;
  			}
  			velocityJ.y+=Physics.gravity.y*Time.smoothDeltaTime;
  		}
  		
  		moveDirection+=velocityJ;
  		character.Move(moveDirection * Time.smoothDeltaTime);
  		// Cleared after use so one tap gives one jump.
  		jump=false;
 }
 
 public virtual void Main(){
	}
}
