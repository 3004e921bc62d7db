/*
 * Enables the IOCharacterAnimationController on this object at the first left mouse click and
 * ignores every later click.
 */
using System;
using UnityEngine;

[Serializable]
public class IOFixCharacterAnimationControllerLevel11 : MonoBehaviour
{
	public bool pressedButtonOnce;

	public IOFixCharacterAnimationControllerLevel11()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!pressedButtonOnce && Input.GetMouseButtonDown(0))
		{
			((IOCharacterAnimationController)GetComponent(typeof(IOCharacterAnimationController))).enabled = true;
			// Latching the flag stops the enable from repeating on later clicks.
			pressedButtonOnce = true;
		}
	}
}
