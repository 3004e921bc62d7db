using System;
using UnityEngine;

/// <summary>
/// Holds the pressed flag that this class itself never writes.
/// </summary>
[Serializable]
public class IOHandleButton : MonoBehaviour
{
	public bool pressed;

	public IOHandleButton()
	{
	}
}
