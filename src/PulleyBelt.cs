/*
 * Couples two pulley Rigidbodies through a belt and animates the belt to match. Update reads each
 * pulley's spin about this object's local Y and averages them into the belt's texture scroll speed
 * and a smoothed wobble amplitude for child OscillateRotation components. FixedUpdate then torques
 * each pulley toward the other's speed adjusted by torqueTransferRatio, using the speeds from the
 * latest Update.
 */
using UnityEngine;

[System.Serializable]
[UnityEngine.RequireComponent(typeof(ScrollTexture))]

public class PulleyBelt:MonoBehaviour
{
	public Rigidbody pulleyRigidbodyA;
	public Rigidbody pulleyRigidbodyB;
	public float torqueTransferRatio;
	public float torqueTransferMultiplier;
	public float drag;
	private float pulleyASpeed;
	private float pulleyBSpeed;
	private ScrollTexture scrollTexture;
	private float scrollSpeed;
	public float scrollMultiplier;
	private OscillateRotation[] beltOscillations;
	private float currentGlobalBeltOscillation;
	private float globalBeltOscillationVelocity;
	public float beltOscillationMultiplier;
	
	public PulleyBelt ()
	{
		torqueTransferRatio = 1.0f;
		torqueTransferMultiplier = 1.0f;
		drag = 1.0f;
		scrollMultiplier = 1.0f;
		beltOscillationMultiplier = 1.0f;
	}
	
	public virtual void Start ()
	{
		scrollTexture = (ScrollTexture)(GetComponent (typeof(ScrollTexture)));
		beltOscillations = (OscillateRotation[])(gameObject.GetComponentsInChildren<OscillateRotation> ());
		foreach (OscillateRotation oscillation in beltOscillations) {
			// Each belt segment gets its own frequency between 10 and 15 and stays still until
			// Update sets its amplitude.
			oscillation.frequency = 10 + (Random.value * 5);
			oscillation.oscillation = Vector3.zero;
		}
	}
	
	public virtual void Update ()
	{
		this.pulleyASpeed = transform.InverseTransformDirection (pulleyRigidbodyA.angularVelocity).y;
		this.pulleyBSpeed = transform.InverseTransformDirection (pulleyRigidbodyB.angularVelocity).y;
		// A's speed is multiplied by the ratio and B's divided by it, then averaged: with ratio 2,
		// A at 3 and B at 4, this gives (6 + 2) * 0.5 = 4.
		this.scrollSpeed = ((pulleyASpeed * torqueTransferRatio) + (pulleyBSpeed * (1 / torqueTransferRatio))) * 0.5f;
		scrollTexture.scrollUV.x = scrollSpeed;
		currentGlobalBeltOscillation = Mathf.SmoothDamp (currentGlobalBeltOscillation, scrollSpeed, ref globalBeltOscillationVelocity, 0.5f);
		foreach (OscillateRotation oscillation in beltOscillations) {
			oscillation.oscillation.x = currentGlobalBeltOscillation * beltOscillationMultiplier;
			oscillation.oscillation.y = currentGlobalBeltOscillation * beltOscillationMultiplier;
			oscillation.oscillation.z = currentGlobalBeltOscillation * beltOscillationMultiplier;
		}
	}
	
	public virtual void FixedUpdate ()
	{
		// Torque is the speed mismatch: with A at 3, ratio 2 and B at 4, A gets 4 - 6 = -2 times
		// the multiplier about local Y.
		pulleyRigidbodyA.AddTorque (transform.TransformDirection (0, (pulleyBSpeed - (pulleyASpeed * torqueTransferRatio)), 0) * torqueTransferMultiplier);
		pulleyRigidbodyB.AddTorque (transform.TransformDirection (0, (pulleyASpeed - (pulleyBSpeed * (1 / torqueTransferRatio))), 0) * torqueTransferMultiplier);
	}
}
