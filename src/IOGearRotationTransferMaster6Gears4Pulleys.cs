/*
 * Keeps a master object plus inspector-set arrays of slave and condition objects; its Start method
 * has no body.
 */
using System;
using UnityEngine;

[Serializable]
public class IOGearRotationTransferMaster6Gears4Pulleys : MonoBehaviour
{
	public GameObject masterObject;

	public GameObject[] slaveObjects;

	public GameObject[] conditionObjects;

	public IOGearRotationTransferMaster6Gears4Pulleys()
	{
	}

	public virtual void Start()
	{
	}
}
