/*
 * While the game engine on this object is in character mode, swaps two background items each frame
 * depending on which side of triggerPositionX the player stands.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleBackgroundVisibility : MonoBehaviour
{
	public GameObject backgroundItem1;

	public GameObject backgroundItem2;

	public GameObject mainCharacter;

	public float triggerPositionX;

	public IOHandleBackgroundVisibility()
	{
	}

	public virtual void Start()
	{
		mainCharacter = GameObject.FindGameObjectWithTag("Player");
	}

	public virtual void Update()
	{
		if (((IOMainGameEngine3)GetComponent(typeof(IOMainGameEngine3))).characterMode)
		{
			// The test is strictly greater, so at exactly the trigger x item 1 stays shown.
			// Outside character mode neither item is changed.
			if (mainCharacter.transform.position.x > triggerPositionX)
			{
				backgroundItem1.SetActive(false);
				backgroundItem2.SetActive(true);
			}
			else
			{
				backgroundItem1.SetActive(true);
				backgroundItem2.SetActive(false);
			}
		}
	}
}
