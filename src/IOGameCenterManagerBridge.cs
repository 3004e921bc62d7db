/*
 * An empty MonoBehaviour with only a constructor, so attaching it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class IOGameCenterManagerBridge : MonoBehaviour
{
	public IOGameCenterManagerBridge()
	{
	}
}
