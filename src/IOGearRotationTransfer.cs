/*
 * Holds inspector references to a master object and a condition object plus a masterGear flag;
 * Start does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class IOGearRotationTransfer : MonoBehaviour
{
	public GameObject masterObject;

	public GameObject conditionObject;

	public bool masterGear;

	public IOGearRotationTransfer()
	{
	}

	public virtual void Start()
	{
	}
}
