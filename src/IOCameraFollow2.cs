/*
 * Drives the camera each LateUpdate in stages. It first picks a SmoothDamp time from scene, mode
 * and level age, and sets offset for character mode or for a picked movable object. It then
 * applies IOHandleButton presses, which switch target, offset and rotation and write mode flags on
 * the IOMainGameEngine3 tagged TheGame. Next, mouse drag and two-finger pinch shift offset, kept
 * inside cameraMovementRange and outside CameraBarrier boxes. Finally it eases toward target plus
 * offset. Button handlers run before input and positioning, so a press takes effect in the same
 * frame.
 */
using UnityEngine;
// touch camera controller

[System.Serializable]
public partial class IOCameraFollow2 : MonoBehaviour
{
	public Transform target;
	public Transform levelEnd;
	private GameObject movableObject;
	private GameObject[] movableObjects;
	private GameObject[] targetObjects;
	/// <summary>
	/// Rough time SmoothDamp takes to close the gap. LateUpdate sets 3.0 for slow opening pans and
	/// 0.3 otherwise.
	/// </summary>
	public float smoothTime = 0.3f;
	private Transform thisTransform;
	/// <summary>
	/// SmoothDamp's per-axis velocity, passed by ref and carried between frames.
	/// </summary>
	private Vector3 velocity = new Vector3(10,10,10);
	public Vector3 offset = new Vector3(0,2,-15);
	private Vector3 offsetInitial = new Vector3(0,2,-15);
	private bool _justChanged;
	/// <summary>
	/// Set on the first mouse press in handleCameraControlInputs. It ends the slow start pan
	/// outside scene 2.
	/// </summary>
	public bool touched;
	private GameObject theGame;
	public GameObject mainCharacter;
	public GameObject wideAngleViewButton;
	public GameObject inventoryViewButton;
	public GameObject characterViewButton;
	public GameObject inventoryTrigger;
	public GameObject titleButton;
	public GameObject jumpButton;
	/// <summary>
	/// Mirror of Input.touchCount, rewritten each frame.
	/// </summary>
	public int noOfTouches;
	public GameObject wideAngleTarget;
	public GameObject inventoryTarget;
	public GameObject cameraMovementRange;
	private Quaternion initialRotation;
	private IOSmoothLookAt smoothLookAt;
	private GameObject cameraPath;
	public bool condition;
	public bool isWithinACameraPath;
	public float perspectiveZoomSpeed = 0.5f;
	/// <summary>
	/// Converts the pixel change in pinch distance into offset.z units.
	/// </summary>
	private float zoomSpeed = 0.2f;
	public float dragSpeed = 4.0f;
	public Vector3 dragOrigin;
	public Vector3 pos;
	public Vector3 move;
	/// <summary>
	/// Margin kept inside the range's front and back faces when the pinch limit snaps offset.z.
	/// </summary>
	public float zoomParameter = 2f;
	public bool levelJustStarted = true;
	public float timeSinceLevelStart;
	public float levelStartDuration = 5f;
	/// <summary>
	/// True while IOHandleCameraForRotatingReflector disables swiping. Drags are then ignored and
	/// offset is held at currentOffset.
	/// </summary>
	public bool holdingTargetObject;
	public Vector3 currentOffset = new Vector3(0,0,0);
	public Vector3 inventoryAngle;
	/// <summary>
	/// Set once the opening pan in scene 2 ends. It is never cleared in this class.
	/// </summary>
	public bool level0StartPanEnded;
	
	public void Awake () {
		timeSinceLevelStart=0;
	
	}
	
	/// <summary>
	/// Start presses the wide-angle button. The first LateUpdate's handleWideAngleViewButton then
	/// sets target to wideAngleTarget and offset to the engine's wideAngleViewOffset.
	/// </summary>
	public void Start () {
		cameraPath=GameObject.FindGameObjectWithTag("CameraPath");
		theGame = GameObject.FindGameObjectWithTag("TheGame");
		thisTransform = transform;
		// Both arrays are captured once. Objects tagged later are not seen.
		movableObjects=GameObject.FindGameObjectsWithTag("MovableObject");
		targetObjects=GameObject.FindGameObjectsWithTag("TargetObject");
		((IOHandleButton)wideAngleViewButton.GetComponent(typeof(IOHandleButton))).pressed = true;
		//update camera orientation
		Vector3 angles = new Vector3(0,0,0);
		// Quaternion is a struct, so the rotation is copied, edited and assigned back. This resets
		// it to identity.
		Quaternion rotation = transform.rotation;
		rotation.eulerAngles = angles;
		transform.rotation = rotation;
		offset=new Vector3(0,0,0);
		initialRotation = transform.rotation;
		((IOSmoothLookAt)GetComponent(typeof(IOSmoothLookAt))).enabled = false;
		// Overrides any Inspector value. handleCharacterButton reads it every frame, so a
		// Player-tagged object must exist.
		mainCharacter = GameObject.FindGameObjectWithTag("Player");
	}

	/// <summary>
	/// Runs after all Update calls, so the target's movement this frame is already in place.
	/// </summary>
	public void LateUpdate (){
		// With no IOHandleCameraForRotatingReflector, the cast is null and the block is skipped,
		// leaving holdingTargetObject unchanged.
		if ((IOHandleCameraForRotatingReflector)GetComponent(typeof(IOHandleCameraForRotatingReflector)))
			if (((IOHandleCameraForRotatingReflector)GetComponent(typeof(IOHandleCameraForRotatingReflector))).cameraSwipeIsDisabled) {
				// Offset is captured only on the first disabled frame. Later frames keep restoring
				// that value.
				if (!holdingTargetObject){
					holdingTargetObject = true;
					currentOffset = offset;
				}
			}
			else
				holdingTargetObject = false;
		
		timeSinceLevelStart = Time.timeSinceLevelLoad;
		
		// Outside scene index 2, smoothTime is 3.0 only when all of these hold: inventory mode is
		// off, the level is younger than levelStartDuration, there has been no press yet, and
		// character mode is off. Example: 2 s in, untouched, not in character mode, gives 3.0, a
		// slow pan.
		if (Application.loadedLevel!=2){
		
			if (!((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryMode){
				
				if (!(timeSinceLevelStart >= levelStartDuration)){
				
					if (!touched)
						if (!((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode)
							smoothTime=3.0f;
						else
							smoothTime=0.3f;
					else
						smoothTime=0.3f;
				}
				else{
					
					smoothTime=0.3f;
				}
				
			}		
			else{
				
				smoothTime=0.3f;
			}
						
		}
		else{//for level 1 Tutorial (0)
			
			// In scene 2 the pan stays slow until the camera's z reaches 39 or the mouse is
			// pressed. After that this branch stops writing smoothTime, which keeps 0.3.
			if (!level0StartPanEnded){
				if (transform.position.z >= 39 || Input.GetMouseButtonDown(0)){
					smoothTime=0.3f;
					level0StartPanEnded = true;
				}
				else
					smoothTime=3.0f;		
			}
		}
		

		// Character mode rewrites offset every frame to (1,5,-10), or to (1,5,-20) while
		// isWithinACameraPath is set, which overrides drags.
		if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode){
			if (!(isWithinACameraPath)){
				offset.z = -10f;
				offset.y = 5;
				offset.x = 1;
			}
			else{
				offset.z = -20f;
				offset.y = 5;
				offset.x = 1;
			} 
		}
		else{
			// Every MovableObject must carry IOMovableObjectProperties2, or the cast is null and
			// this throws. If several are picked, the last in the array wins. Offset is reset to
			// (0,2,-20) and yaw is zeroed.
			foreach (GameObject movableObject2 in movableObjects) {
					if (((IOMovableObjectProperties2)movableObject2.GetComponent(typeof(IOMovableObjectProperties2))).movableObjectWasPicked){
						target = movableObject2.transform;
						offset = new Vector3(0,2,-20);
						Vector3 euler = transform.eulerAngles;
				        euler.y = 0;
				        transform.eulerAngles = euler;
				}
			}
		}
		
		// The inventory and wide-angle handlers, then the character handler, may replace target
		// and offset before input adjusts offset and positioning uses it.
		handleInventoryButton();
    	handleWideAngleViewButton();
    	handleCharacterButton();
		handleCameraControlInputs();
      	PositionTheCamera();
		
		// Unlike the loop above, this one also runs in character mode and after positioning. A
		// picked object is therefore the target for next frame's positioning whatever a button
		// chose. Offset is left alone.
		foreach (GameObject movableObject3 in movableObjects) {
					if (((IOMovableObjectProperties2)movableObject3.GetComponent(typeof(IOMovableObjectProperties2))).movableObjectWasPicked){
						target = movableObject3.transform;
						Vector3 euler = transform.eulerAngles;
				        euler.y = 0;
				        transform.eulerAngles = euler;
						((IOSmoothLookAtAroundY)GetComponent(typeof(IOSmoothLookAtAroundY))).enabled = false;
			} 
		}
	}
	
	/// <summary>
	/// Damps each axis toward target plus offset separately. target must be set, or this throws.
	/// </summary>
	public void PositionTheCamera () {
      	thisTransform.position = new Vector3(Mathf.SmoothDamp(thisTransform.position.x, target.position.x+offset.x, ref velocity.x, smoothTime),
											Mathf.SmoothDamp (thisTransform.position.y, target.position.y+offset.y, ref velocity.y, smoothTime),
											Mathf.SmoothDamp (thisTransform.position.z, target.position.z+offset.z, ref velocity.z, smoothTime));
	}
	
	/// <summary>
	/// The drag code runs only outside character mode. Its early return also skips the pinch,
	/// trigger and title-button handling below on frames when mouse button 0 is not held.
	/// </summary>
	public void handleCameraControlInputs (){
		if (!((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode){
			if (Input.GetMouseButtonDown(0)){
				dragOrigin = Input.mousePosition;
				touched = true;
	        }
			
			if (!Input.GetMouseButton(0))
				return;
			
			// While holdingTargetObject is set, the drag is ignored and offset is pinned to
			// currentOffset.
			if (!holdingTargetObject){
				
				// pos is measured from the press point, not from the last frame, so offset keeps
				// moving while the button is held. With a full-screen main camera, 96 px on a 960
				// px screen gives 0.1; with dragSpeed 4, offset.x drops by 0.4 per frame.
				pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
				// Each axis is moved alone. If the new point falls inside a barrier, only that
				// axis reverts.
				float xtemp = offset.x;
				offset.x += -pos.x*dragSpeed;
		
				if (hitBarrier())
					offset.x = xtemp;
		
	      		// The range box is its position plus or minus half its localScale. Past an edge,
	      		// offset is pushed back by one dragSpeed step rather than clamped.
	      		if (target.transform.position.x + offset.x > cameraMovementRange.transform.position.x + cameraMovementRange.transform.localScale.x/2)
					offset.x = offset.x - dragSpeed;
		
	      		if (target.transform.position.x + offset.x < cameraMovementRange.transform.position.x - cameraMovementRange.transform.localScale.x/2)
					offset.x = offset.x + dragSpeed;
		
				//y
				float ytemp = offset.y;
				// Vertical drag moves at half the horizontal rate and is pushed back by half a
				// step.
				offset.y += -pos.y*dragSpeed/2;
		
				if (hitBarrier())
					offset.y = ytemp;
		
				if (target.transform.position.y + offset.y > cameraMovementRange.transform.position.y + cameraMovementRange.transform.localScale.y/2)
					offset.y = offset.y - dragSpeed/2;
		
				if (target.transform.position.y + offset.y < cameraMovementRange.transform.position.y - cameraMovementRange.transform.localScale.y/2)
					offset.y = offset.y + dragSpeed/2;
			}
			else
				offset = currentOffset;
		}
		
		noOfTouches = Input.touchCount;
			
		// Pinch zoom is also off in scene 2.
		if (!((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode && Application.loadedLevel!=2){
				
		// If there are two touches on the device...
			if (Input.touchCount == 2){
		
		        Touch touchZero = Input.GetTouch(0);
		        Touch touchOne = Input.GetTouch(1);
		
				// Find the position in the previous frame of each touch
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
		
				// Find the magnitude of the vector (the distance) between the touches in each frame
				float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
				// Distances are in pixels. Fingers moving from 300 px to 280 px apart give a diff
				// of 20.
				float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
		
				// Find the difference in the distances between each frame (in other words, shapinch)
				float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
		
				// pinch to zoom
				float ztemp = offset.z;
				// With zoomSpeed 0.2, a diff of 20 lowers offset.z by 4. Closing the fingers moves
				// the camera back, and spreading them moves it forward.
				offset.z = offset.z - deltaMagnitudeDiff *  zoomSpeed;
		
				if (hitBarrier())
					offset.z = ztemp;
		
				// The z limit sets offset zoomParameter inside the range's half depth, without
				// using the range or target position. Depth 40 and zoomParameter 2 give 18 or -18.
				if (target.transform.position.z + offset.z > cameraMovementRange.transform.position.z + cameraMovementRange.transform.localScale.z/2)
					offset.z = cameraMovementRange.transform.localScale.z/2 - zoomParameter;
		
		      	if (target.transform.position.z + offset.z < cameraMovementRange.transform.position.z - cameraMovementRange.transform.localScale.z/2)
					offset.z = -cameraMovementRange.transform.localScale.z/2 + zoomParameter;
						
			}
		}

		//This event handles the arrow buttons when level is entered from the Before Scene
		if (inventoryTrigger && ((IOInventoryTriggerLevel0) inventoryTrigger.GetComponent(typeof(IOInventoryTriggerLevel0))).triggered){
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode = false;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))). cameraArrowsAreVisible = true;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).removeTOButtonsAreVisible = true;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryMode = true;
			((IOSmoothLookAt)GetComponent(typeof(IOSmoothLookAt))).enabled = false;
			// While the trigger reports triggered, this whole block reapplies every time it is
			// reached: inventory flags, inventoryTarget, offset (0,-3,0), zero pitch and yaw.
			target = inventoryTarget.transform;
			offset = new Vector3(0,-3,0);
			// Pitch and yaw are zeroed in two read-modify-write passes. Roll is kept.
			Quaternion rotation = transform.rotation;
			Vector3 eulerAngles = rotation.eulerAngles;
					eulerAngles.x = 0;
					rotation.eulerAngles = eulerAngles;
					transform.rotation = rotation;
			Quaternion rotation2 = transform.rotation;
			Vector3 eulerAngles2 = rotation2.eulerAngles;
					eulerAngles2.y = 0;
					rotation2.eulerAngles = eulerAngles2;
					transform.rotation = rotation2;
			((IOHandleButton)inventoryViewButton.GetComponent(typeof(IOHandleButton))).pressed=false;
		}
		
		//This event handles the return to title scene button
		if (titleButton &&((IOHandleButton) titleButton.GetComponent(typeof(IOHandleButton))).pressed){
					((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode = false;
					((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))). cameraArrowsAreVisible = true;
					((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).removeTOButtonsAreVisible = true;
					((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryMode = false;
					((IOSmoothLookAt)GetComponent(typeof(IOSmoothLookAt))).enabled = false;
					// The title button returns to wideAngleTarget with zero offset and identity
					// rotation, and clears the wide-angle press.
					target = wideAngleTarget.transform;
					offset = new Vector3(0,0,0);
					Vector3 angles = new Vector3(0,0,0);
					Quaternion rotation = transform.rotation;
					rotation.eulerAngles = angles;
					transform.rotation = rotation;
					((IOHandleButton)wideAngleViewButton.GetComponent(typeof(IOHandleButton))).pressed=false;
		}
	}
	
	/// <summary>
	/// Acts once per press, because the press is cleared at the end. Offset comes from the engine's
	/// wideAngleViewOffset, and rotation becomes identity.
	/// </summary>
	public void handleWideAngleViewButton (){
		if (((IOHandleButton)wideAngleViewButton.GetComponent(typeof(IOHandleButton))).pressed){
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode = false;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).cameraArrowsAreVisible = true;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).removeTOButtonsAreVisible = true;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryMode = false;
			((IOSmoothLookAt)GetComponent(typeof(IOSmoothLookAt))).enabled = false;
			target = wideAngleTarget.transform;
			offset = ((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).wideAngleViewOffset;
			Quaternion rotation = transform.rotation;
			rotation.eulerAngles = new Vector3(0,0,0);
			transform.rotation = rotation;
			((IOHandleButton)wideAngleViewButton.GetComponent(typeof(IOHandleButton))).pressed=false;
		}
	}
	
	/// <summary>
	/// Same pattern for the inventory view. Offset comes from inventoryCameraOffset, and rotation
	/// from inventoryAngle.
	/// </summary>
	public void handleInventoryButton (){
		if (((IOHandleButton)inventoryViewButton.GetComponent(typeof(IOHandleButton))).pressed){
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode = false;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).cameraArrowsAreVisible = true;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).removeTOButtonsAreVisible = true;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryMode = true;
			((IOSmoothLookAt)GetComponent(typeof(IOSmoothLookAt))).enabled = false;
			target = inventoryTarget.transform;
			offset = ((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryCameraOffset;
			Quaternion rotation = transform.rotation;
			rotation.eulerAngles = inventoryAngle;
			transform.rotation = rotation;
			((IOHandleButton)inventoryViewButton.GetComponent(typeof(IOHandleButton))).pressed=false;
		}
	}
	
	// Skipped while the character already is the target, the press cleared either way; LateUpdate
	// sets the character view's offset.
	public void handleCharacterButton (){
		// Compares Transform references.
		if (target != mainCharacter.transform)
			if (((IOHandleButton)characterViewButton.GetComponent(typeof(IOHandleButton))).pressed){
				((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).characterMode = true;
				((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).cameraArrowsAreVisible = false;
				((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).removeTOButtonsAreVisible = false;
				((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).inventoryMode = false;
				((IOSmoothLookAt)GetComponent(typeof(IOSmoothLookAt))).enabled = true;
				// Only this handler enables IOSmoothLookAt. Every other view switch in this class
				// disables it.
				target = mainCharacter.transform;
				((IOHandleButton)characterViewButton.GetComponent(typeof(IOHandleButton))).pressed=false;
			}
		((IOHandleButton)characterViewButton.GetComponent(typeof(IOHandleButton))).pressed=false;
	}
	
	/// <summary>
	/// Finds CameraBarrier objects by tag on each call, up to three times per frame. Returns true
	/// if target plus offset lies strictly inside any barrier's box of position plus or minus half
	/// localScale. A barrier at x 10 with scale 4 covers 8 to 12, exclusive.
	/// </summary>
	public bool hitBarrier(){
		
		GameObject[] barriers = GameObject.FindGameObjectsWithTag("CameraBarrier"); 
		int count=0;
		foreach (GameObject barrier in barriers) {
			if (target.transform.position.x+offset.x>barrier.transform.position.x-barrier.transform.localScale.x/2)
				if (target.transform.position.x+offset.x<barrier.transform.position.x+barrier.transform.localScale.x/2)
					if (target.transform.position.y+offset.y>barrier.transform.position.y-barrier.transform.localScale.y/2)
						if (target.transform.position.y+offset.y<barrier.transform.position.y+barrier.transform.localScale.y/2)
							if (target.transform.position.z+offset.z>barrier.transform.position.z-barrier.transform.localScale.z/2)
								if (target.transform.position.z+offset.z<barrier.transform.position.z+barrier.transform.localScale.z/2)
									count++;
		}
		return (count>0);
	}
	
	/// <summary>
	/// Resets rotation to identity and offset to zero. Target is left unchanged.
	/// </summary>
	public void resetCamera(){
					Vector3 angles = new Vector3(0,0,0);
					Quaternion rotation = transform.rotation;
					rotation.eulerAngles = angles;
					transform.rotation = rotation;
					offset=new Vector3(0,0,0);
	}
}
