using System;
using UnityEngine;

/// <summary>
/// Holds the pressed flag: set when the button's collider is pressed and cleared on release. Some
/// readers clear it themselves once they have acted on a press.
/// </summary>
[Serializable]
public class IOHandleButton : MonoBehaviour
{
	public bool pressed;

	public IOHandleButton()
	{
	}

	public virtual void OnMouseDown()
	{
		pressed = true;
	}

	public virtual void OnMouseUp()
	{
		pressed = false;
	}
}
