/*
 * Ends a level when the player enters this object's trigger. It sets flags on the
 * IOMainGameEngine3 component of the object tagged TheGame, stops character control, turns the
 * model, starts a dance clip and raises the unlocked level. While the shared levelEnded flag is
 * true, Update holds the character here and eases the main camera toward it.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IOHandleLevelEnd : MonoBehaviour
{
	private GameObject theGame;

	public GameObject mainCamera;

	public GameObject mainCharacter;

	public GameObject characterModel;

	private Vector3 finalCameraPosition;

	private Vector3 currentPosition;

	public Transform target;

	/// <summary>
	/// Per-axis speed state for Mathf.SmoothDamp; each call writes the new speed back through ref,
	/// so the starting (8, 8, 8) only shapes the first frames.
	/// </summary>
	public Vector3 velocity;

	public float smoothTime;

	/// <summary>
	/// Camera position relative to the character; with (0, 4, -5) the camera settles 4 units above
	/// it and 5 behind it on z.
	/// </summary>
	public Vector3 offset;

	public AudioClip maleDanceTrack;

	public AudioClip femaleDanceTrack;

	public IOHandleLevelEnd()
	{
		velocity = new Vector3(8f, 8f, 8f);
		smoothTime = 0.3f;
		offset = new Vector3(0f, 4f, -5f);
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	public virtual void Update()
	{
		// Replaces any Inspector value every frame, so mainCharacter must be assigned even before
		// the level ends.
		target = mainCharacter.transform;
		if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).levelEnded)
		{
			mainCharacter.transform.position = transform.position;
			// Each axis is damped and written back on its own, rereading the camera position so
			// each write keeps the other two axes.
			Vector3 position = mainCamera.transform.position;
			position.x = Mathf.SmoothDamp(mainCamera.transform.position.x, target.position.x + offset.x, ref velocity.x, smoothTime);
			mainCamera.transform.position = position;
			position = mainCamera.transform.position;
			position.y = Mathf.SmoothDamp(mainCamera.transform.position.y, target.position.y + offset.y, ref velocity.y, smoothTime);
			mainCamera.transform.position = position;
			position = mainCamera.transform.position;
			position.z = Mathf.SmoothDamp(mainCamera.transform.position.z, target.position.z + offset.z, ref velocity.z, smoothTime);
			mainCamera.transform.position = position;
		}
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).levelEndButtonsAreVisible = true;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).cameraArrowsAreVisible = false;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).removeTOButtonsAreVisible = false;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).cameraViewButtonsAreVisible = false;
			((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).levelEnded = true;
			((CharacterMotor)mainCharacter.GetComponent(typeof(CharacterMotor))).canControl = false;
			finalCameraPosition = mainCamera.transform.position;
			// Only character values 1 and 2 turn the model and play a clip; any other value skips
			// both.
			if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).character == 1)
			{
				characterModel.transform.rotation = Quaternion.Euler(0f, 135f, 0f);
				PlayTrack(maleDanceTrack);
			}
			if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).character == 2)
			{
				characterModel.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
				PlayTrack(femaleDanceTrack);
			}
			((IOCameraFollow2)mainCamera.GetComponent(typeof(IOCameraFollow2))).enabled = false;
			// Raises lastUnlockedLevel to the next build index but never lowers it: in scene 3, a
			// value of 2 becomes 4, while 6 stays 6.
			if (((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).lastUnlockedLevel < Application.loadedLevel + 1)
				((IOMainGameEngine3)theGame.GetComponent(typeof(IOMainGameEngine3))).lastUnlockedLevel = Application.loadedLevel + 1;
			((IOSaveGameManager)theGame.GetComponent(typeof(IOSaveGameManager))).saveTriggered = true;
		}
	}

	public virtual void PlayTrack(AudioClip audioClip)
	{
		// A clip that is already playing is left running, so a later call neither restarts nor
		// replaces it.
		if (!((AudioSource)GetComponent(typeof(AudioSource))).isPlaying)
		{
			((AudioSource)GetComponent(typeof(AudioSource))).clip = audioClip;
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
	}

	public virtual void Main()
	{
	}
}
