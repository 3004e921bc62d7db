// Stand-in for CharacterMotor from Unity's standard character assets. It moves its object along
// inputMoveDirection at a fixed speed while enabled and canControl; no gravity, jumping, sliding or
// collision. The character is always grounded.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;
	public bool grounded = true;
	public Vector3 inputMoveDirection = Vector3.zero;
	private const float speed = 6;

	void Update ()
	{
		if (canControl)
			transform.position = transform.position + inputMoveDirection * speed * Time.deltaTime;
	}
}
