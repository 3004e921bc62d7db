/*
 * Holds a master object and per-axis flags, with Z on by default; in Start, objects on layers 12,
 * 13, 16 or 17 are forced to Z only.
 */
using UnityEngine;

[System.Serializable]
 public class IORotationTransferIfVisible : MonoBehaviour
	{
		public GameObject masterObject;
		private Transform initialTransform;
		public bool X;
		public bool Y;
		public bool Z;
		
		public IORotationTransferIfVisible ()
		{
			Z = true;
		}

		public virtual void Start ()
		{
			// Stores a reference to the live Transform rather than a snapshot, so it reflects
			// later changes.
			initialTransform = transform;
			if (gameObject.layer == 12 || gameObject.layer == 13 || gameObject.layer == 16 || gameObject.layer == 17) {
				X = false;
				Y = false;
				Z = true;
			}
		}

		public virtual void Main ()
		{
		}
	}
