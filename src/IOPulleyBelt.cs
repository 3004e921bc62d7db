/*
 * Couples two pulleys through a belt. Each physics step the second pulley's transform takes the
 * first pulley's world rotation. Each frame the belt texture scrolls at a speed built from both
 * pulleys' spin about this object's local y axis. That speed, eased over about half a second, also
 * sets the wobble of every OscillateRotation on this object or its children.
 */
using UnityEngine;

 [RequireComponent (typeof(ScrollTexture))]
[System.Serializable]
 public class IOPulleyBelt : MonoBehaviour
	{		
		public Rigidbody pulleyRigidbodyA;
		public Rigidbody pulleyRigidbodyB;
		public float torqueTransferRatio;
		public float torqueTransferMultiplier;
		public float drag;
		private Quaternion masterRotation;
		private Quaternion slaveRotation;
		private float pulleyASpeed;
		private float pulleyBSpeed;
		
		private ScrollTexture scrollTexture;
		private float scrollSpeed;
		public float scrollMultiplier;
		
		private OscillateRotation[] beltOscillations;
		private float currentGlobalBeltOscillation;
		private float globalBeltOscillationVelocity;
		public float beltOscillationMultiplier;
		
		public IOPulleyBelt ()
		{
			torqueTransferRatio = 1.0f;
			torqueTransferMultiplier = 1.0f;
			drag = 1.0f;
			scrollMultiplier = 1.0f;
			beltOscillationMultiplier = 1.0f;
		}
		

		public virtual void Start ()
		{
			scrollTexture = GetComponent<ScrollTexture>();
			beltOscillations = gameObject.GetComponentsInChildren <OscillateRotation>();
			foreach(OscillateRotation beltOscillation in beltOscillations)
			{
				// Each oscillator gets its own frequency between 10 and 15 and starts with no
				// wobble, so the segments do not move in step.
				beltOscillation.frequency = 10.0f + Random.value * 5.0f;
				beltOscillation.oscillation = Vector3.zero;
			}
			slaveRotation = pulleyRigidbodyB.transform.rotation;
		}

		public virtual void Update ()
		{
			// Angular velocities are moved into this object's frame, so y is spin about the belt's
			// own axis whatever its orientation.
			pulleyASpeed = transform.InverseTransformDirection(pulleyRigidbodyA.angularVelocity).y;
			pulleyBSpeed = transform.InverseTransformDirection(pulleyRigidbodyB.angularVelocity).y;
			float differential = pulleyASpeed + pulleyBSpeed;
			// Mean of the two speeds, one scaled by the ratio and the other by its inverse; for
			// example, ratio 2, A = 4 and B = 2 give (8 + 1) / 2 = 4.5.
			scrollSpeed = (pulleyASpeed * torqueTransferRatio + pulleyBSpeed * (1 / torqueTransferRatio)) * 0.5f;
			scrollTexture.scrollUV.x = scrollSpeed;
			currentGlobalBeltOscillation = Mathf.SmoothDamp(currentGlobalBeltOscillation, scrollSpeed, ref globalBeltOscillationVelocity, 0.5f);
			foreach(OscillateRotation beltOscillation in beltOscillations)
			{
				beltOscillation.oscillation.x = currentGlobalBeltOscillation * beltOscillationMultiplier;
				beltOscillation.oscillation.y = currentGlobalBeltOscillation * beltOscillationMultiplier;
				beltOscillation.oscillation.z = currentGlobalBeltOscillation * beltOscillationMultiplier;
			}
		}

		public virtual void FixedUpdate ()
		{	
			masterRotation = pulleyRigidbodyA.transform.rotation;
			// The rotation is copied onto B's transform rather than driven by torque, so after
			// each physics step B's orientation equals A's.
			pulleyRigidbodyB.transform.rotation = masterRotation;
		}

		public virtual void Main ()
		{
		}
	}
