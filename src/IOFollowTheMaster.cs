/*
 * Moves this object to the player's position every frame, after finding the player by tag in
 * Start, and does nothing if no player was found.
 */
using System;
using UnityEngine;

[Serializable]
public class IOFollowTheMaster : MonoBehaviour
{
	public GameObject masterObject;

	public IOFollowTheMaster()
	{
	}

	public virtual void Start()
	{
		masterObject = GameObject.FindGameObjectWithTag("Player");
	}

	public virtual void Update()
	{
		if (masterObject)
		{
			transform.position = masterObject.transform.position;
		}
	}
}
