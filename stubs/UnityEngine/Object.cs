// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Only the members the game's scripts call; objects live in the in-memory
// world that Host runs. No rendering, no serialization, no prefab assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return base.Equals(other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		internal virtual Object Copy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return original.Copy(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = original.Copy();
			Transform transform = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			transform.position = position;
			transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0) { Host.ScheduleDestroy(obj, t); }

		public static Object[] FindObjectsOfType(Type type)
		{
			IEnumerable<Object> found = type == typeof(GameObject)
				? Host.ActiveObjects()
				: Host.ActiveObjects().SelectMany(go => go.components).Where(type.IsInstanceOfType);
			Object[] list = found.ToArray();
			Object[] result = (Object[])System.Array.CreateInstance(type, list.Length);
			System.Array.Copy(list, result, list.Length);
			return result;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keptOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Host.Register(this);
		}

		internal bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		private void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Host.Register(component);
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }

		internal IEnumerable<GameObject> SelfAndActiveChildren()
		{
			if (!activeInHierarchy)
				yield break;
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject go in child.gameObject.SelfAndActiveChildren())
					yield return go;
		}

		public Component GetComponentInChildren(Type type)
		{
			return SelfAndActiveChildren().Select(go => go.GetComponent(type)).FirstOrDefault(c => c != null);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return SelfAndActiveChildren().SelectMany(go => go.components).Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		/// <summary>
		/// A tag that is not defined gives null here, and an empty array from
		/// FindGameObjectsWithTag, unlike Unity, which throws for a tag it does not know.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Host.ActiveObjects().FirstOrDefault(go => go.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.ActiveObjects().Where(go => go.tag == tag).ToArray(); }

		/// <summary>
		/// Unlike Unity's Instantiate, which copies the whole hierarchy and points references
		/// inside it at the copies, this copies only the object's own components, takes no
		/// children, and leaves each component's fields as a shallow copy of the original's.
		/// </summary>
		internal override Object Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component clone = (Component)component.Copy();
				clone.Reset();
				copy.Attach(clone);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		/// <summary>
		/// Only the getter is overridden, so setting a component's name stores it on the component
		/// and leaves the GameObject's name as it was, whereas in Unity it renames the GameObject.
		/// </summary>
		public override string name { get { return gameObject.name; } }

		internal virtual void Reset() { destroyed = false; }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Base of every script. Host finds its lifecycle and event methods by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal override void Reset()
		{
			base.Reset();
			awoken = false;
			started = false;
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// A child keeps its own world pose: it does not move with its parent.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if ((object)parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null)
					value.children.Add(this);
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>
		/// Children do not inherit their parent's rotation here, so local and world rotation agree.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

		public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}
}
