/*
 * Drives two pulley Rigidbodies from a shared belt speed instead of coupling them directly. Update
 * eases scrollSpeed toward the bias-weighted average of both pulleys' local Y spins, decays it by
 * drag, and feeds it to ScrollTexture and to the wobble of child OscillateRotation components.
 * FixedUpdate then torques each pulley toward the belt speed scaled by the bias, using the chosen
 * ForceMode.
 */
using UnityEngine;

[System.Serializable]
[UnityEngine.RequireComponent(typeof(ScrollTexture))]

public class PulleyController:MonoBehaviour
{
	public float transferBias;
	public ForceMode mode;
	public Rigidbody pulleyRigidbodyA;
	public Rigidbody pulleyRigidbodyB;
	public float torqueTransferMultiplier;
	public float drag;
	public float beltOscillationMultiplier;
	private OscillateRotation[] beltOscillations;
	private float currentGlobalBeltOscillation;
	private float globalBeltOscillationVelocity;
	private ScrollTexture scrollTexture;
	private float scrollSpeed;
	private float pulleyASpeed;
	private float pulleyBSpeed;
	
	public PulleyController ()
	{
		transferBias = 1.0f;
		torqueTransferMultiplier = 1.0f;
		beltOscillationMultiplier = 1.0f;
	}
	
	public virtual void Start ()
	{
		scrollTexture = (ScrollTexture)(GetComponent (typeof(ScrollTexture)));
		beltOscillations = (OscillateRotation[])(gameObject.GetComponentsInChildren<OscillateRotation> ());
		foreach (OscillateRotation oscillation in beltOscillations) {
			oscillation.frequency = 10 + (Random.value * 5);
			oscillation.oscillation = Vector3.zero;
		}
	}
	
	public virtual void Update ()
	{
		this.pulleyASpeed = transform.InverseTransformDirection (pulleyRigidbodyA.angularVelocity).y;
		this.pulleyBSpeed = transform.InverseTransformDirection (pulleyRigidbodyB.angularVelocity).y;
		// A Lerp factor of deltaTime * 10 closes about a sixth of the gap per frame at 60 fps, and
		// since Lerp clamps it, frames over 0.1 s jump straight to the target.
		this.scrollSpeed = Mathf.Lerp (scrollSpeed, ((pulleyASpeed * transferBias) + (pulleyBSpeed * (1 / transferBias))) * 0.5f, (Time.deltaTime * 10));
		// Drag then pulls the speed toward zero; with drag left at 0, no decay happens.
		this.scrollSpeed = Mathf.Lerp (scrollSpeed, 0, Time.deltaTime * drag);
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
		// A is pushed toward scrollSpeed divided by the bias and B toward scrollSpeed times it,
		// the inverse of how Update weights them.
		pulleyRigidbodyA.AddTorque (transform.TransformDirection (0, ((scrollSpeed * (1 / transferBias)) - pulleyASpeed), 0) * torqueTransferMultiplier, mode);
		pulleyRigidbodyB.AddTorque (transform.TransformDirection (0, ((scrollSpeed * transferBias) - pulleyBSpeed), 0) * torqueTransferMultiplier, mode);
	}
}
