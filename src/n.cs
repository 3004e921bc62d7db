/*
 * Each frame, tagged movable objects that are not picked are spring-pulled back toward the
 * positions recorded in Start. The last picked one found chooses the layer whose
 * "TargetObject"-tagged objects are gathered. Those targets' snapped and picked flags then decide
 * whether a piece or its target renders. Start has to run first, because the pull and snap read
 * the recorded initial positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TouchScript.Gestures;

[Serializable]
public partial class n : MonoBehaviour
{
	public GameObject theGame;
	public GameObject[] targetObjects;
	public GameObject[] movableObjects;
	private GameObject movableObject;
	public Camera mainCamera;
	private Quaternion rotationAtOrigin = Quaternion.identity;
	private Vector3 torqueToIdentity = new Vector3(0, 1, 0);
	private float forceConstant = 50f;
	private float precision = 0.1f;
	public bool cameraTargetSwitchTrigger;
	private float tolerance = 1.5f;
	public int movableObjectLayer;
	public int targetObjectLayer;
	
	void  Start (){
		// This overwrites any array assigned in the inspector. Every object with this tag must
		// carry IOMovableObjectProperties2.
		movableObjects = GameObject.FindGameObjectsWithTag("MovableObject");
		foreach (GameObject movableObject in movableObjects)
		{
			movableObject.GetComponent<IOMovableObjectProperties2>().initialPosition = movableObject.transform.position;
			movableObject.GetComponent<IOMovableObjectProperties2>().initialRotation = movableObject.transform.eulerAngles;
		}
	}
	
	void Update()
	{
		HoldNotActiveMovableObjects(movableObjects);
		FindTheMovableObjectThatWasPicked(movableObjects);
		// When no piece has been picked yet, targetObjects keeps its previous value.
		if (movableObject)
			targetObjects = FindTargetObjectsWithLayer(movableObject.layer);
		AdjustVisibilityOfMovableAndTargetObjects(movableObjects, targetObjects);
	}
	
	public GameObject[] FindGameObjectsWithLayer (int layer)
	{
		GameObject[] goArray = (GameObject[])FindObjectsOfType(typeof(GameObject));
		List<GameObject> goList = new List<GameObject>();
		for (int i = 0; i < goArray.Length; i++)
		{
			if (goArray[i].layer == layer)
			{
				goList.Add(goArray[i]);
			}
		}
		// With no match this returns null, not an empty array.
		if (goList.Count == 0)
		{
			return null;
		}
		
		return goList.ToArray();
	}
	
	// Caut tintele care au un anumit layer si tag specificate
	public GameObject[] FindTargetObjectsWithLayer(int layer)
	{
		GameObject[] goArray = (GameObject[])FindObjectsOfType(typeof(GameObject));
		List<GameObject> goList = new List<GameObject>();
		for (int i = 0; i < goArray.Length; i++)
		{
			if ((goArray[i].layer == layer) && (goArray[i].tag == "TargetObject"))
			{
				goList.Add(goArray[i]);
			}
		}
		// Null here makes AdjustVisibilityOfMovableAndTargetObjects return early.
		if (goList.Count == 0)
		{
			return null;
		}
		return goList.ToArray();
	}
	
	public void HoldNotActiveMovableObjects(GameObject[] movableObjects)
	{
		foreach (GameObject movableObject in movableObjects)
		{
			if (!movableObject.GetComponent<IOMovableObjectProperties2>().movableObjectWasPicked)
			{
				// Only x and y are compared, and z is ignored. With initial (0,0), a piece at
				// (1,0.5) snaps home, while one at (2,0) does not.
				if (Mathf.Abs(movableObject.transform.position.x - movableObject.GetComponent<IOMovableObjectProperties2>().initialPosition.x) < tolerance)
				if (Mathf.Abs(movableObject.transform.position.y - movableObject.GetComponent<IOMovableObjectProperties2>().initialPosition.y) < tolerance)
				{
					movableObject.transform.position = movableObject.GetComponent<IOMovableObjectProperties2>().initialPosition;
				}
				// The force grows with the distance from home. At 2 units off on x it is 50*2 =
				// 100 back toward the start, and it drops to zero once the piece has snapped.
				movableObject.GetComponent<Rigidbody>().AddForce(forceConstant * (movableObject.GetComponent<IOMovableObjectProperties2>().initialPosition - movableObject.transform.position));
				// Velocity is cut by a tenth every frame, so damping depends on frame rate.
				movableObject.GetComponent<Rigidbody>().velocity = 0.9f * movableObject.GetComponent<Rigidbody>().velocity;
			}
		}
	}
	
	public void FindTheMovableObjectThatWasPicked(GameObject[] movableObjects)
	{
		foreach (GameObject movableObject in movableObjects)
		{
			// There is no break, so the last picked piece in array order wins.
			if (movableObject.GetComponent<IOMovableObjectProperties2>().movableObjectWasPicked)
			{
				// This is never reset to null, so the piece is still remembered after it is
				// released.
				this.movableObject = movableObject;
			}
		}
	}
	
	// A snapped, unpicked slot shows and hides its piece; a picked slot frees the piece beside it.
	public void AdjustVisibilityOfMovableAndTargetObjects(GameObject[] movableObjects, GameObject[] targetObjects)
	{
		if (targetObjects == null)
			return;
		foreach (GameObject targetObject in targetObjects)
		{
			IOTargetObjectProperties2 target = targetObject.GetComponent<IOTargetObjectProperties2>();
			if (target.movableObjectSnappedIntoTargetPos)
			{
				foreach (GameObject movableObject in movableObjects)
				{
					if (movableObject.layer == targetObject.layer)
					{
						if (!target.targetObjectWasPicked)
						{
							SetVisible(movableObject, false);
							SetVisible(targetObject, true);
							target.whetherMovableObjectSnappedIntoTargetPos = 1;
						}
						else
						{
							SetVisible(movableObject, true);
							// The piece reappears 1.2*1.5 = 1.8 units left of the target on x.
							movableObject.transform.position = new Vector3(targetObject.transform.position.x - 1.2f * tolerance, targetObject.transform.position.y, targetObject.transform.position.z);
							SetVisible(targetObject, false);
							target.movableObjectSnappedIntoTargetPos = false;
							target.whetherMovableObjectSnappedIntoTargetPos = 0;
							// Clearing this counter stops the final loop from hiding the piece
							// again.
							movableObject.GetComponent<IOMovableObjectProperties2>().movableObjectSnappedIntoAtLeastOneTargetPos = 0;
						}
					}
				}
			}
			else
			{
				SetVisible(targetObject, false);
				target.whetherMovableObjectSnappedIntoTargetPos = 0;
				// A target picked with nothing snapped in just has both flags cleared.
				if (target.targetObjectWasPicked)
				{
					target.movableObjectSnappedIntoTargetPos = false;
					target.targetObjectWasPicked = false;
				}
			}
		}
		// This runs after the per-target pass, so any piece whose counter is nonzero ends up
		// hidden, whatever its layer.
		foreach (GameObject movableObject in movableObjects)
		{
			if (movableObject.GetComponent<IOMovableObjectProperties2>().movableObjectSnappedIntoAtLeastOneTargetPos != 0)
			{
				SetVisible(movableObject, false);
			}
		}
	}
	
	// Switches every renderer of the object and its children on or off.
	void SetVisible(GameObject gameObjectToSet, bool visible)
	{
		foreach (Renderer renderer in gameObjectToSet.GetComponentsInChildren<Renderer>())
		{
			renderer.enabled = visible;
		}
	}
}
