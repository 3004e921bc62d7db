/*
 * Holds cannon, adjuster, wheel and range references plus an adjustment step. Start stores the
 * wheel Transforms as live references, not saved poses.
 */
using UnityEngine;

[System.Serializable]
public class i : MonoBehaviour
{
	public GameObject cannon;
	public GameObject adjuster;
	public float adjusterStep;
	public Transform wheel1Transform;
	public Transform wheel2Transform;
	private Transform initialWheel1Transform;
	private Transform initialWheel2Transform;
	public Transform cannonMovementRange;
	
	public i () {
		// Constructor default. A serialized Inspector value replaces it after construction.
		adjusterStep = 0.005f;
	}
	
	public void Start () {
		initialWheel1Transform = wheel1Transform;
		initialWheel2Transform = wheel2Transform;
	
	}
}
