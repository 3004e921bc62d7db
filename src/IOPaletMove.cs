/*
 * Moves a pallet by hand each physics step round a closed track over two wheels: a flat top run
 * from the first wheel's centre to the second's, down round the second wheel's right side, a flat
 * bottom run back, and up round the first wheel's left side. Start caches each wheel's centre, its
 * diameter (taken from its x scale) and the pallet's start. FixedUpdate then advances a private
 * x/y pair, tilts the pallet to follow the track and writes the pair back.
 */
using UnityEngine;

[System.Serializable]
 public class IOPaletMove : MonoBehaviour
	{
		public GameObject teker1;
		public GameObject teker2;
		private float teker1PosX;
		private float teker1PosY;
		private float teker2PosX;
		private float teker2PosY;
		private float currentPosX;
		private float currentPosY;
		private Vector3 currentPos;
		public float increment;
		private float currentAngle;
		private int direction;
		private float teker1Scale;
		private float teker2Scale;
		private float distance;
		public float pay;
		/// <summary>
		/// Pulls the pallet toward the wheel centre: it is subtracted on the top side and added on
		/// the underside.
		/// </summary>
		private float adjustment;
		
		public IOPaletMove ()
		{
			increment = 0.1f;
			pay = 0.1f;
			adjustment = 1.2f;
		}

		public virtual void Start ()
		{
			teker1PosX = teker1.transform.position.x;
			teker1PosY = teker1.transform.position.y;
			teker2PosX = teker2.transform.position.x;
			teker2PosY = teker2.transform.position.y;
			currentPosX = this.transform.position.x;
			currentPosY = this.transform.position.y;
			teker1Scale = teker1.transform.localScale.x;
			teker2Scale = teker2.transform.localScale.x;
			direction = 1;
			currentAngle = 0;
		}

		public virtual void FixedUpdate ()
		{
			// Height picks the run: more than 5 increments below the first wheel's centre forces
			// the bottom run (-1), and more than 5 above forces the top run (1); in between, the
			// last direction stays.
			if (currentPosY >= teker1PosY - 5 * increment) {
			} else {
				direction = -1;
			}
			if (currentPosY <= teker1PosY + 5 * increment) {
			} else {
				direction = 1;
			}
			if (direction == 1) {
				if (currentPosX < teker1PosX || currentPosX > teker2PosX) {
				} else {
					currentPosY = teker1PosY + teker1Scale / 2 - adjustment;
					transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
					currentPosX += direction * increment;
				}
				if (currentPosX <= teker2PosX || currentPosX >= teker2PosX + teker2Scale / 2 - pay) {
				} else {
					// Arc over the second wheel: y = centre + sqrt(r² − dx²), so with scale 4 (r =
					// 2) and dx = 1.2 it is centre + 1.6 before adjustment; tilt goes from 0° at
					// dx = 0 to −90° at dx = r.
					currentPosY = teker2PosY + Mathf.Sqrt(teker2Scale / 2 * (teker2Scale / 2) - (currentPosX - teker2PosX) * (currentPosX - teker2PosX));
					currentPosY -= adjustment;
					transform.rotation = Quaternion.Euler(0.0f, 0.0f, -90 / (teker2Scale / 2) * (currentPosX - teker2PosX));
					// currentAngle is one running sum shared by both wheels and is never reset, so
					// each arc resumes from the angle the last arc left; x then comes from its
					// sine.
					currentAngle += direction * increment / (teker2Scale / 2);
					currentPosX = teker2PosX + Mathf.Sin(currentAngle) * (teker2Scale / 2);
				}
				if (currentPosX < teker2PosX + teker2Scale / 2 - pay) {
				} else {
					direction = -1;
				}
				if (currentPosX < teker1PosX - teker1Scale / 2 || currentPosX >= teker1PosX) {
				} else {
					currentPosY = teker1PosY + Mathf.Sqrt(teker1Scale / 2 * (teker1Scale / 2) - (currentPosX - teker1PosX) * (currentPosX - teker1PosX));
					currentPosY -= adjustment;
					transform.rotation = Quaternion.Euler(0.0f, 0.0f, -90 / (teker1Scale / 2) * (currentPosX - teker1PosX));
					currentAngle += direction * increment / (teker1Scale / 2);
					currentPosX = teker1PosX + Mathf.Sin(currentAngle) * (teker1Scale / 2);
				}
			}
			if (direction == -1) {
				if (currentPosX <= teker2PosX || currentPosX > teker2PosX + teker2Scale / 2) {
				} else {
					// The underside takes the lower root, and tilt runs from −90° at dx = r to
					// −180° at dx = 0, meeting the bottom run's −180°.
					currentPosY = teker2PosY - Mathf.Sqrt(teker2Scale / 2 * (teker2Scale / 2) - (currentPosX - teker2PosX) * (currentPosX - teker2PosX));
					currentPosY += adjustment;
					transform.rotation = Quaternion.Euler(0.0f, 0.0f, -90 + -90 / (teker2Scale / 2) * (teker2Scale / 2 - (currentPosX - teker2PosX)));
					currentAngle += direction * increment / (teker2Scale / 2);
					currentPosX = teker2PosX + Mathf.Sin(currentAngle) * (teker2Scale / 2);
				}
				if (currentPosX > teker2PosX || currentPosX < teker1PosX) {
				} else {
					currentPosX += direction * increment;
					transform.rotation = Quaternion.Euler(0.0f, 0.0f, -180.0f);
				}
				if (currentPosX >= teker1PosX || currentPosX < teker1PosX - teker1Scale / 2) {
				} else {
					// Direction is −1 here, so the angle falls; once it is below 0, its sine puts
					// x to the left of the centre.
					currentPosY = teker1PosY - Mathf.Sqrt(teker1Scale / 2 * (teker1Scale / 2) - (currentPosX - teker1PosX) * (currentPosX - teker1PosX));
					currentPosY += adjustment;
					transform.rotation = Quaternion.Euler(0.0f, 0.0f, -90 + -90 / (teker1Scale / 2) * (teker1Scale / 2 - (currentPosX - teker1PosX)));
					currentAngle += direction * increment / (teker1Scale / 2);
					currentPosX = teker1PosX + Mathf.Sin(currentAngle) * (teker1Scale / 2);
				}
				// Within pay of the first wheel's outer edge the pallet turns back to the top run.
				if (currentPosX > teker1PosX - teker1Scale / 2 + pay) {
				} else {
					direction = 1;
				}
			}
			// Only x and y are driven; z is kept from the transform's current position.
			currentPos = this.transform.position;
			currentPos.x = currentPosX;
			currentPos.y = currentPosY;
			this.transform.position = currentPos;
		}

		public virtual void Main ()
		{
		}
	}
