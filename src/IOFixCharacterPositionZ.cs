/*
 * When something enters this object's trigger, moves the player's z position to this object's z
 * plus the offset pay, keeping x and y unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class IOFixCharacterPositionZ : MonoBehaviour
{
	private GameObject mainCharacter;

	public float pay;

	public IOFixCharacterPositionZ()
	{
		pay = 0.2f;
	}

	public virtual void Start()
	{
		mainCharacter = GameObject.FindGameObjectWithTag("Player");
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter()
	{
		Vector3 position = mainCharacter.transform.position;
		// With this object at z = 5 and pay = 0.2, the player ends up at z = 5.2.
		position.z = transform.position.z + pay;
		mainCharacter.transform.position = position;
	}
}
