/*
 * Stores inspector references to master, slave and condition objects and has no runtime behaviour
 * of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class IOGearRotationTransferMaster : MonoBehaviour
{
	public GameObject masterObject;

	public GameObject slaveObject;

	public GameObject conditionObject;

	public IOGearRotationTransferMaster()
	{
	}

	public virtual void Start()
	{
	}
}
