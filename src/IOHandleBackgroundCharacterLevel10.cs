/*
 * Each frame, shows one background character based on the game engine on this object. Character 2
 * activates the male and hides the female, and character 1 does the reverse. Any other value
 * changes nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleBackgroundCharacterLevel10 : MonoBehaviour
{
	public GameObject maleCharacter;

	public GameObject femaleCharacter;

	public IOHandleBackgroundCharacterLevel10()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (((IOMainGameEngine3)GetComponent(typeof(IOMainGameEngine3))).character == 2)
		{
			maleCharacter.SetActive(true);
			femaleCharacter.SetActive(false);
		}
		if (((IOMainGameEngine3)GetComponent(typeof(IOMainGameEngine3))).character == 1)
		{
			maleCharacter.SetActive(false);
			femaleCharacter.SetActive(true);
		}
	}
}
