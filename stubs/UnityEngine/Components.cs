// Stand-in for the Unity engine's camera, rendering, light, audio and animation components and its
// script attributes. Nothing is drawn or heard: each component keeps the state the scripts set (a
// renderer's enabled flag, a light's intensity, the clip an AudioSource plays, the clip an Animation
// cross-fades to) so that it can be read back. The camera maps screen and world points through a
// perspective projection of a 1024 x 768 screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Internal
{
}

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public const float screenWidth = 1024, screenHeight = 768;
		public float fieldOfView = 60;

		/// <summary>The enabled camera on the active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return Host.ActiveObjects().Where(go => go.tag == "MainCamera")
					.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		/// <summary>Half the height of the view at distance 1.</summary>
		private float Slope { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float scale = screenHeight / 2 / (local.z * Slope);
			return new Vector3(screenWidth / 2 + local.x * scale, screenHeight / 2 + local.y * scale, local.z);
		}

		/// <summary>position.z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * ViewDirection(position) * position.z;
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / screenWidth, position.y / screenHeight, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * ViewDirection(position));
		}

		private Vector3 ViewDirection(Vector3 screen)
		{
			float scale = Slope / (screenHeight / 2);
			return new Vector3((screen.x - screenWidth / 2) * scale, (screen.y - screenHeight / 2) * scale, 1);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class Mesh : Object
	{
		private Vector2[] uvs = new Vector2[0];

		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing; clip, isPlaying and the clips given to PlayOneShot can be read back.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public readonly List<AudioClip> playedOneShots = new List<AudioClip>();
		private bool paused;

		public void Play()
		{
			isPlaying = true;
			paused = false;
		}

		public void Pause()
		{
			if (isPlaying)
				paused = true;
			isPlaying = false;
		}

		public void UnPause()
		{
			if (paused)
				isPlaying = true;
			paused = false;
		}

		public void PlayOneShot(AudioClip clip) { playedOneShots.Add(clip); }
	}

	public class AnimationClip : Object
	{
	}

	/// <summary>
	/// Plays nothing; the name of the clip last cross-faded to can be read back.
	/// </summary>
	public class Animation : Behaviour
	{
		public string crossFadedTo;

		public void CrossFade(string animation) { crossFadedTo = animation; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
