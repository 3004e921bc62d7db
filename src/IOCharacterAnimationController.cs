/*
 * This script controls the character animations based on the current state of the character (see code below)
 *
 * The script enables the project designer with a GUI in the Unity Editor, to drag and drop animations to be used for
 * the character at the different states
 * 
 * Currently the idle, walk, run, jump, fall and dance states are implemented.
 * If more states are added, they should be addded as character states controlled by IOGameEngine (or any other component),
 * and the corresponding animation id's entered below as needed.
 */

/*
 * State enforcement
 * 
 * The script prioritizes the dance > run > walk > idle states in this order, to deal with the case where time/distance events
 * and touch events are sent simultaneously, and out of order in time
 * 
 */

/*
 * anim tips: setup anims so that jump goes from loop to fall seamlessly, e.g, mid-point of a two step jump
 */
using UnityEngine;
using TouchScript;

public class IOCharacterAnimationController : MonoBehaviour {

	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip jumpRiseAnimation;
	public AnimationClip jumpFallAnimation;
	public AnimationClip danceAnimation;
	public AnimationClip gameEndAnimation1;
	public AnimationClip gameEndAnimation2;
	public AnimationClip fallAnimation;

	public GameObject mainCharacter;

	private CharacterMotor motor;

	private Animation _animation;
	private GameObject levelEndObject;
	private Transform levelEnd;
	public float velocityY;
	public float fallAnimationThresholdVelocity = 10;
	private float oldPosition;
	private float newPosition;
	private GameObject theGame;
	public float timeAnimationStarted;
	public float timeToSwitch = 2.5f;
	
	
	void Awake () {
	
		_animation = GetComponent(typeof(Animation)) as Animation; 
		
		motor = mainCharacter.GetComponent(typeof(CharacterMotor)) as CharacterMotor;
		
		levelEndObject = GameObject.FindGameObjectWithTag ("Finish");
		levelEnd = levelEndObject.transform;
			
	}
	
	void Start () {

		theGame = GameObject.FindGameObjectWithTag("TheGame");

	}

	void Update () {

		// Progressive switch, once even
		if ((theGame.GetComponent(typeof(IOMainGameEngine3)) as IOMainGameEngine3).character == 1) {

			timeToSwitch = 2.5f;

		} else if ((theGame.GetComponent(typeof(IOMainGameEngine3)) as IOMainGameEngine3).character == 2) {

			timeToSwitch = 1;

		}
		
		// velocity control
		newPosition = transform.position.y;
		// Character 1 switches to the second end clip after 2.5 s and character 2 after 1 s. Any
		// other value keeps the last setting.
		velocityY = (newPosition - oldPosition)/ Time.deltaTime;
		oldPosition = newPosition;
		
		if(_animation && !(theGame.GetComponent(typeof(IOMainGameEngine3)) as IOMainGameEngine3).gameEnded) {
			
			// in air
			if(!motor.grounded) {
				// With the default threshold of 10, a speed of -4 plays jump fall and -12 plays
				// the fall clip. Zero counts as rising.
				if (velocityY >= 0) {
					_animation.CrossFade(jumpRiseAnimation.name);
				}
				if (velocityY < 0 && velocityY > -fallAnimationThresholdVelocity) {
					_animation.CrossFade(jumpFallAnimation.name);
				}
				if (velocityY <= -fallAnimationThresholdVelocity) {
					_animation.CrossFade(fallAnimation.name);
				}

			// on platform
			} else {

				// Stick magnitude picks the clip: above 0 and below 0.5 walks, 0.5 to 1 runs,
				// exactly 0 idles.
				if (Mathf.Abs((mainCharacter.GetComponent(typeof(IO2DPlatformControllerBridge)) as IO2DPlatformControllerBridge).axisX) > 0 && Mathf.Abs((mainCharacter.GetComponent(typeof(IO2DPlatformControllerBridge)) as IO2DPlatformControllerBridge).axisX) < 0.5f) {
					_animation.CrossFade(walkAnimation.name);
				} 
				
				if (Mathf.Abs((mainCharacter.GetComponent(typeof(IO2DPlatformControllerBridge)) as IO2DPlatformControllerBridge).axisX) >= 0.5f && Mathf.Abs((mainCharacter.GetComponent(typeof(IO2DPlatformControllerBridge)) as IO2DPlatformControllerBridge).axisX) <= 1) {
					_animation.CrossFade(runAnimation.name);
				} 

				if (Mathf.Abs((mainCharacter.GetComponent(typeof(IO2DPlatformControllerBridge)) as IO2DPlatformControllerBridge).axisX) == 0) {
					_animation.CrossFade(idleAnimation.name);
				} 
				
			}

			// Cross-faded last in the frame, so dance overrides the air and ground clips once the
			// level ends.
			if ((theGame.GetComponent(typeof(IOMainGameEngine3)) as IOMainGameEngine3).levelEnded) {
				
				_animation.CrossFade(danceAnimation.name);
			}
				
		}
		
		if (gameEndAnimation1 && (theGame.GetComponent(typeof(IOMainGameEngine3)) as IOMainGameEngine3).gameEnded) {
			
			// Wait at first frame
			if (timeAnimationStarted != 0) {
				
				// Switch once time
				if (Time.realtimeSinceStartup - timeAnimationStarted >= timeToSwitch) {
				
					(GetComponent(typeof(Animation)) as Animation).CrossFade(gameEndAnimation2.name);
					
				} else {
				
					(GetComponent(typeof(Animation)) as Animation).CrossFade(gameEndAnimation1.name);
				
				}
				
			} else {
			
				// This frame only records the start, in real time unaffected by Time.timeScale.
				// Later frames play clip 1 until timeToSwitch has passed, then clip 2.
				timeAnimationStarted = Time.realtimeSinceStartup;
			
			}
			
		}
		
	}
	
}
