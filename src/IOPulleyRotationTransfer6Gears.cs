/*
 * Holds inspector references to a master object and two arrays of condition objects; Start and
 * Main have empty bodies.
 */
using UnityEngine;

[System.Serializable]
 public class IOPulleyRotationTransfer6Gears : MonoBehaviour
	{
		public GameObject masterObject;
		public GameObject[] conditionObjects1;
		public GameObject[] conditionObjects2;
		
		public IOPulleyRotationTransfer6Gears ()
		{
		}

		public virtual void Start ()
		{
		}

		public virtual void Main ()
		{
		}
	}
