/*
 * Each frame, switches on the movement components of whichever character the game engine on this
 * same object has selected. A value of 1 turns on the male character's controller, motor and
 * platform scripts, and a value of 2 turns on the female's. Start first clears the level's
 * inventory trigger flag. Any other value leaves both characters untouched, and nothing here turns
 * off the character that is not selected.
 */
using System;
using UnityEngine;

[Serializable]
public class IOFixLevel0Load : MonoBehaviour
{
	private GameObject theGame;

	public GameObject maleCharacter;

	public GameObject femaleCharacter;

	public GameObject inventoryTrigger;

	public IOFixLevel0Load()
	{
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
		((IOInventoryTriggerLevel0)inventoryTrigger.GetComponent(typeof(IOInventoryTriggerLevel0))).triggered = false;
	}

	public virtual void Update()
	{
		// The CharacterController is fetched as a Collider to set enabled, then fetched again as
		// itself to set a 0.3 radius; this repeats every frame while the value holds.
		if (((IOMainGameEngine3)GetComponent(typeof(IOMainGameEngine3))).character == 1)
		{
			((Collider)maleCharacter.GetComponent(typeof(CharacterController))).enabled = true;
			((CharacterController)maleCharacter.GetComponent(typeof(CharacterController))).radius = 0.3f;
			((Behaviour)maleCharacter.GetComponent(typeof(CharacterMotor))).enabled = true;
			((Behaviour)maleCharacter.GetComponent(typeof(IO2DPlatformController))).enabled = true;
			((Behaviour)maleCharacter.GetComponent(typeof(IO2DPlatformControllerBridge))).enabled = true;
		}
		if (((IOMainGameEngine3)GetComponent(typeof(IOMainGameEngine3))).character == 2)
		{
			((Collider)femaleCharacter.GetComponent(typeof(CharacterController))).enabled = true;
			((CharacterController)femaleCharacter.GetComponent(typeof(CharacterController))).radius = 0.3f;
			((Behaviour)femaleCharacter.GetComponent(typeof(CharacterMotor))).enabled = true;
			((Behaviour)femaleCharacter.GetComponent(typeof(IO2DPlatformController))).enabled = true;
			((Behaviour)femaleCharacter.GetComponent(typeof(IO2DPlatformControllerBridge))).enabled = true;
		}
	}
}
