/*
 * Slides this object along x at the rim speed of a spinning master wheel and wraps it between the
 * master's x and an end transform's x, like a belt segment. Each Update reads the master's z
 * angular velocity, and below 0.1 nothing moves. Near either end the object is hidden by zeroing
 * its x scale.
 */
using UnityEngine;

[System.Serializable]
 public class IOPaletMove2 : MonoBehaviour
	{
		public GameObject masterObject;
		public Transform endObject;
		public float currentPosition;
		public float endObjectPosition;
		public float masterObjectPosition;
		public float masterAngularVelocityZ;
		public float initialScaleX;
		public float velocityX;
		public float pay;
		
		public IOPaletMove2 ()
		{
			pay = 0.1f;
		}

		public virtual void Start ()
		{
			initialScaleX = transform.localScale.x;
		}

		public virtual void Update ()
		{
			// Set kinematic every frame when a Rigidbody is present, so forces and gravity no
			// longer move it while its position is written directly.
			if (GetComponent(typeof(Rigidbody))) {
				((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
			}
			currentPosition = gameObject.transform.position.x;
			endObjectPosition = endObject.position.x;
			masterObjectPosition = masterObject.transform.position.x;
			masterAngularVelocityZ = masterObject.gameObject.GetComponent<Rigidbody>().angularVelocity.z;
			if (Mathf.Abs(masterAngularVelocityZ) < 0.1f) {
			} else {
				// Rim speed is −ω·r with r half the master's x scale; for example, ω = 2 and scale
				// 3 give −3 units/s.
				velocityX = -masterAngularVelocityZ * masterObject.transform.localScale.x / 2;
				Vector3 position = transform.position;
				position.x = transform.position.x + velocityX * Time.deltaTime;
				transform.position = position;
				// These checks use the x read before this frame's move, so hiding and wrapping
				// react one frame late.
				if (currentPosition > endObjectPosition - pay || currentPosition < masterObjectPosition + pay) {
					Vector3 hiddenScale = transform.localScale;
					hiddenScale.x = 0;
					transform.localScale = hiddenScale;
				} else {
					Vector3 shownScale = transform.localScale;
					shownScale.x = initialScaleX;
					transform.localScale = shownScale;
				}
				if (currentPosition > endObjectPosition) {
					Vector3 startPosition = transform.position;
					startPosition.x = masterObjectPosition;
					transform.position = startPosition;
				}
				if (currentPosition >= masterObjectPosition) {
				} else {
					Vector3 endPosition = transform.position;
					endPosition.x = endObjectPosition;
					transform.position = endPosition;
				}
			}
		}

		public virtual void Main ()
		{
		}
	}
