/*
 * Holds inspector references to a master object and two single condition objects; Start and Main
 * have empty bodies.
 */
using UnityEngine;

[System.Serializable]
 public class IOPulleyRotationTransferForGears : MonoBehaviour
	{
		public GameObject masterObject;
		public GameObject conditionObject1;
		public GameObject conditionObject2;
		
		public IOPulleyRotationTransferForGears ()
		{
		}

		public virtual void Start ()
		{
		}

		public virtual void Main ()
		{
		}
	}
