// Stand-in for the engine's built-in components (part of the plain stand-in of the Unity engine). There is no renderer,
// physics or sound here: each component keeps its state so that the game's code runs and can be read back. Cameras
// project linearly; a rigidbody only moves by its velocity; playing a sound logs the clip's name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (Camera c in allCameras)
					if (c.tag == "MainCamera")
						return c;
				return null;
			}
		}

		public static Camera[] allCameras {
			get {
				List<Camera> list = new List<Camera> ();
				foreach (Camera c in EngineHost.Components<Camera> ())
					if (c.enabled)
						list.Add (c);
				return list.ToArray ();
			}
		}

		float HalfHeight (float depth)
		{
			return orthographic ? orthographicSize : Mathf.Max (0.01f, Mathf.Abs (depth)) * Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			Vector3 p = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float h = HalfHeight (p.z);
			return new Vector3 (p.x / (2 * h * aspect) + 0.5f, p.y / (2 * h) + 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 position)
		{
			float h = HalfHeight (position.z);
			Vector3 p = new Vector3 ((position.x - 0.5f) * 2 * h * aspect, (position.y - 0.5f) * 2 * h, position.z);
			return transform.position + transform.rotation * p;
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 v = WorldToViewportPoint (position);
			return new Vector3 ((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		/// <summary>
		/// Velocity changes at once here, with Force and Acceleration scaled by the frame's
		/// deltaTime; Unity applies forces at its next physics step, over the fixed timestep.
		/// </summary>
		public void AddForce (Vector3 force, ForceMode mode)
		{
			bool instant = mode == ForceMode.Impulse || mode == ForceMode.VelocityChange;
			bool perMass = mode == ForceMode.Force || mode == ForceMode.Impulse;
			velocity += force * ((instant ? 1 : Time.deltaTime) / (perMass ? mass : 1));
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collision (Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;

		public void Play ()
		{
			isPlaying = true;
		}

		/// <summary>
		/// Stops only this system; Unity's Stop() defaults withChildren to true and so also stops
		/// child systems.
		/// </summary>
		public void Stop ()
		{
			isPlaying = false;
		}

		public void Stop (bool withChildren)
		{
			isPlaying = false;
			if (withChildren)
				foreach (Transform child in transform)
					foreach (ParticleSystem p in child.gameObject.components.ConvertAll (c => c as ParticleSystem))
						if (p != null)
							p.Stop (true);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool v;
			return bools.TryGetValue (name, out v) && v;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;

		public Material (string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];

		/// <summary>
		/// Gives the shared first material itself; Unity's getter makes a copy for this renderer on
		/// first use, so edits to it stay on this renderer.
		/// </summary>
		public Material material {
			get { return materials.Length > 0 ? materials [0] : null; }
			set {
				if (materials.Length == 0)
					materials = new Material[1];
				materials [0] = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop;

		/// <summary>
		/// Stays true after Play until Stop, as clips have no length here; in Unity it turns false
		/// when a non-looping clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
			if (clip != null)
				Debug.Log ("Sound: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void PlayOneShot (AudioClip shot)
		{
			if (shot != null)
				Debug.Log ("Sound: " + shot.name);
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max)
		{
		}
	}
}

namespace UnityEngine.UI
{
	// The engine's UI namespace: the game only names it in a using directive.
	public static class UIPlaceholder
	{
	}
}
