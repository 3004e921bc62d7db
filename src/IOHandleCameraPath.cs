/*
 * Tells the main camera's IOCameraFollow2 whether this object overlaps a collider tagged
 * CameraPath. It sets the value true on each physics step of the overlap and false when the
 * overlap ends. Awake gathers the main camera and all CameraPath objects by tag.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleCameraPath : MonoBehaviour
{
	public GameObject[] cameraPaths;

	public int whetherWithinACameraPath;

	private GameObject mainCamera;

	public Vector3 currentCharacterPosition;

	public Vector3 cameraPathPosition;

	public IOHandleCameraPath()
	{
	}

	public virtual void Awake()
	{
		cameraPaths = GameObject.FindGameObjectsWithTag("CameraPath");
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	public virtual void OnTriggerStay(Collider collider)
	{
		if (collider.gameObject.tag == "CameraPath")
		{
			// Also records this object's position on every physics step spent inside the path.
			currentCharacterPosition = transform.position;
			((IOCameraFollow2)mainCamera.GetComponent(typeof(IOCameraFollow2))).isWithinACameraPath = true;
		}
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.tag == "CameraPath")
		{
			((IOCameraFollow2)mainCamera.GetComponent(typeof(IOCameraFollow2))).isWithinACameraPath = false;
		}
	}
}
