// Stand-in for the Unity engine's physics (Collider, Rigidbody, Physics, Collision, Ray, joints) and for
// its mouse events. Colliders are axis-aligned boxes; each physics step moves non-kinematic bodies by
// their velocities and sends trigger and collision messages for overlapping boxes. No gravity, no drag
// and no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionZ = 8
	}

	/// <summary>
	/// An axis-aligned box at position + center, of size times localScale.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position + center - HalfExtents; } }
		internal Vector3 Max { get { return transform.position + center + HalfExtents; } }

		private Vector3 HalfExtents
		{
			get { return new Vector3(Math.Abs(size.x * transform.localScale.x), Math.Abs(size.y * transform.localScale.y), Math.Abs(size.z * transform.localScale.z)) / 2; }
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		private Vector3 force, velocityChange, torque, angularVelocityChange;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { Add(ref this.force, ref velocityChange, force, mode); }

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		/// <summary>
		/// Force and Impulse torque is divided by mass here, where Unity divides by the body's
		/// inertia tensor.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { Add(ref this.torque, ref angularVelocityChange, torque, mode); }

		/// <summary>
		/// Force and Acceleration act over the next step; Impulse and VelocityChange change the speed at
		/// once at the next step.
		/// </summary>
		private void Add(ref Vector3 perSecond, ref Vector3 immediate, Vector3 amount, ForceMode mode)
		{
			if (mode == ForceMode.Force)
				perSecond = perSecond + amount / mass;
			else if (mode == ForceMode.Acceleration)
				perSecond = perSecond + amount;
			else if (mode == ForceMode.Impulse)
				immediate = immediate + amount / mass;
			else
				immediate = immediate + amount;
		}

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity = velocity + force * dt + velocityChange;
				angularVelocity = angularVelocity + torque * dt + angularVelocityChange;
				Vector3 position = transform.position + velocity * dt;
				if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0)
					position.z = transform.position.z;
				transform.position = position;
				float speed = angularVelocity.magnitude;
				if (!freezeRotation && speed > 0)
					transform.rotation = Quaternion.AngleAxis(speed * dt * 180 / (float)Math.PI, angularVelocity) * transform.rotation;
			}
			force = velocityChange = torque = angularVelocityChange = Vector3.zero;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
	}

	/// <summary>
	/// Both joint classes are empty: they link no bodies, whereas Unity's joints constrain the
	/// attached Rigidbody.
	/// </summary>
	public class HingeJoint : Component
	{
	}

	public class FixedJoint : Component
	{
	}

	public static class Physics
	{
		private static readonly HashSet<Tuple<int, int>> ignoredLayers = new HashSet<Tuple<int, int>>();
		private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		private static GameObject mouseTarget;

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			Tuple<int, int> pair = Tuple.Create(Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore)
				ignoredLayers.Add(pair);
			else
				ignoredLayers.Remove(pair);
		}

		internal static void Reset()
		{
			ignoredLayers.Clear();
			touching.Clear();
			mouseTarget = null;
		}

		private static List<Collider> Colliders()
		{
			return Host.ActiveObjects().SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		private static bool Overlap(Collider a, Collider b)
		{
			Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
			return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
		}

		private static bool Moving(Collider c)
		{
			Rigidbody body = c.GetComponent<Rigidbody>();
			return body != null && !body.isKinematic;
		}

		/// <summary>
		/// Moves the bodies, then sends OnTriggerEnter / Stay / Exit for overlapping pairs with a trigger
		/// and OnCollisionEnter once for solid pairs where one body moves and the layers collide.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Host.ActiveObjects().SelectMany(go => go.components.OfType<Rigidbody>()).ToList())
				body.Step(dt);
			List<Collider> colliders = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !Overlap(a, b))
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					bool first = !touching.Contains(pair);
					// Trigger messages go out even when neither object has a Rigidbody and even
					// when IgnoreLayerCollision is set for their layers; Unity needs a Rigidbody
					// on one side and skips ignored layer pairs for triggers too.
					if (a.isTrigger || b.isTrigger)
					{
						if (first)
							Both(a, b, "OnTriggerEnter");
						Both(a, b, "OnTriggerStay");
					}
					else if (first && (Moving(a) || Moving(b)) && !ignoredLayers.Contains(Tuple.Create(Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer))))
					{
						Host.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
						Host.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
					}
				}
			}
			foreach (Tuple<Collider, Collider> pair in touching.Where(p => !now.Contains(p)).ToList())
				if (pair.Item1 && pair.Item2 && (pair.Item1.isTrigger || pair.Item2.isTrigger))
					Both(pair.Item1, pair.Item2, "OnTriggerExit");
			touching = now;
		}

		private static void Both(Collider a, Collider b, string message)
		{
			Host.SendToObject(a.gameObject, message, b);
			Host.SendToObject(b.gameObject, message, a);
		}

		/// <summary>
		/// The nearest collider under the mouse gets OnMouseDown when button 0 goes down, OnMouseDrag on
		/// each later frame while it is held, and OnMouseUp when it is let go. The Ignore Raycast layer (2)
		/// is not hit.
		/// </summary>
		internal static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0) && Camera.main != null)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Collider nearest = null;
				float nearestDistance = float.MaxValue;
				foreach (Collider c in Colliders().Where(c => c.gameObject.layer != 2))
				{
					float distance;
					if (Hit(ray, c, out distance) && distance < nearestDistance)
					{
						nearest = c;
						nearestDistance = distance;
					}
				}
				mouseTarget = nearest != null ? nearest.gameObject : null;
				if (mouseTarget)
					Host.SendToObject(mouseTarget, "OnMouseDown", null);
			}
			else if (Input.GetMouseButton(0) && mouseTarget)
				Host.SendToObject(mouseTarget, "OnMouseDrag", null);
			if (Input.GetMouseButtonUp(0) && mouseTarget)
			{
				Host.SendToObject(mouseTarget, "OnMouseUp", null);
				mouseTarget = null;
			}
		}

		/// <summary>Slab test of the ray against the collider's box.</summary>
		private static bool Hit(Ray ray, Collider c, out float distance)
		{
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 min = c.Min, max = c.Max;
			float[] low = { min.x, min.y, min.z }, high = { max.x, max.y, max.z };
			float near = 0, far = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(direction[axis]) < 1e-8f)
				{
					if (origin[axis] < low[axis] || origin[axis] > high[axis])
					{
						distance = 0;
						return false;
					}
					continue;
				}
				float t1 = (low[axis] - origin[axis]) / direction[axis], t2 = (high[axis] - origin[axis]) / direction[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}
}
