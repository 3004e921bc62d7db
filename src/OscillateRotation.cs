/*
 * Wobbles the object around its starting rotation: each frame it resets to that rotation, then
 * applies per-axis sine angles with amplitude oscillation and a shared frequency.
 */
using UnityEngine;

[System.Serializable]

public class OscillateRotation:MonoBehaviour
{
	public Vector3 oscillation;
	public float frequency;
	private Vector3 randomize;
	private Quaternion originalRotation;
	
	public OscillateRotation ()
	{
	}
	
	public virtual void Start ()
	{
		originalRotation = transform.rotation;
		// Random per-axis phase offsets keep objects started together from swinging in step.
		randomize = Random.insideUnitSphere;
	}
	
	public virtual void Update ()
	{
		transform.rotation = originalRotation;
		transform.Rotate (
			Mathf.Sin ((Time.time * frequency) + randomize.x) * oscillation.x, 
			Mathf.Sin ((Time.time * frequency) + randomize.y) * oscillation.y, 
			Mathf.Sin ((Time.time * frequency) + randomize.z) * oscillation.z);
	}
}
