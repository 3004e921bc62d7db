/*
 * Declares Start, Update and Main with empty bodies, so this component runs no code of its own.
 */
using UnityEngine;

[System.Serializable]
 public class IOPlatformTurningAttachedToWagonWheels : MonoBehaviour
	{
		
		public IOPlatformTurningAttachedToWagonWheels ()
		{
		}

		public virtual void Start ()
		{
		}

		public virtual void Update ()
		{
		}

		public virtual void Main ()
		{
		}
	}
