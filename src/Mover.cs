/*
 * Moves its object diagonally from the position recorded in Start: x rises and y falls by the same
 * offset, and z stays fixed. The sign of cos(omega·time) picks the phase. In the positive phase
 * move grows to 1 at slope amplitude; in the other it shrinks and the offset is scaled by 10.
 */
using System;
using UnityEngine;

[Serializable]
public class Mover : MonoBehaviour
{
	public Mover()
	{
		this.amplitude = 3f;
		this.omega = 1f;
		this.x = 1f;
		this.y = 1f;
		this.z = 1f;
		this.x_start = 1f;
		this.y_start = 1f;
		this.z_start = 1f;
	}
	
	public virtual void Start()
	{
		this.x_start = transform.position.x;
		this.y_start = transform.position.y;
		this.z_start = transform.position.z;
	}
	
	public virtual void Update()
	{
		this.index += Time.deltaTime;
		
		if (!(Mathf.Cos(this.omega * this.index) <= 0))
		{
			if (!(this.move > 1))
			{
				this.move += Time.deltaTime;
				this.y = this.y_start - this.amplitude * this.move;
				this.x = this.x_start + this.amplitude * this.move;
				this.ApplyPosition();
			}
			else
			{
				this.move = 1;
			}
		}
		else
		{
			// With the defaults, move reaches 1 after 1 s, then falls for about 3.14 s to about
			// -2.14, giving an offset of 10·3·-2.14 ≈ -64 units; the -10 limit is not reached.
			if (!(this.move / 10 < -1))
			{
				this.move -= Time.deltaTime;
				this.y = this.y_start - 10 * this.amplitude * this.move;
				this.x = this.x_start + 10 * this.amplitude * this.move;
				this.ApplyPosition();
			}
			else
			{
				this.move = 0;
			}
		}
	}

	private void ApplyPosition()
	{
		Vector3 position = transform.position;
		position.y = this.y;
		transform.position = position;

		position = transform.position;
		position.x = this.x;
		transform.position = position;

		position = transform.position;
		position.z = this.z_start;
		transform.position = position;
	}
	
	private float index;
	
	private float amplitude;
	
	private float omega;
	
	private float move;
	
	private float x;
	
	private float y;
	
	private float z;
	
	private float x_start;
	
	private float y_start;
	
	private float z_start;
	
	private int state;
}
