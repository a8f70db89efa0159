// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and the components that the game's scripts use. Unity is not on this
// machine; the frame loop that sends these objects their messages is in UnityHost.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Casts to GameObject, so passing a component throws InvalidCastException here, while
		/// Unity's Instantiate also clones components.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Engine.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, Time.time + t);

		/// <summary>
		/// Gives only the name, while Unity's Object.ToString appends the type in parentheses.
		/// </summary>
		public override string ToString() => name;
	}

	public class ScriptableObject : Object { }

	public enum PrimitiveType { Cube }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		// An asset (a prefab) is not in the scene: it gets no messages until it is cloned.
		internal bool asset;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal bool inScene => !destroyed && !Root().asset;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		GameObject Root() => transform.parent == null ? this : transform.parent.gameObject.Root();

		/// <summary>
		/// Only sets the flag, while Unity would also send OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(string className) =>
			AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));

		Component AddComponent(Type type)
		{
			Component component = Attach((Component)Activator.CreateInstance(type, true));
			// Awake runs even on an inactive object in the scene, while Unity defers Awake until
			// the object is active and also sends OnEnable.
			if (inScene)
				Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		// As in Unity, an inactive object gets no messages.
		public void SendMessage(string methodName, object value = null)
		{
			if (activeInHierarchy)
				foreach (Component c in components.ToList())
					Engine.Call(c, methodName, value);
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject cube = new GameObject("Cube");
			cube.AddComponent<BoxCollider>();
			cube.AddComponent<Renderer>();
			return cube;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so changing it sends no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Ignores the parents' localScale, which Unity's position takes into account.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		// Setting the parent keeps the world pose, as in Unity.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction.magnitude > 1e-5f)
				rotation = Quaternion.LookRotation(direction);
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Does not check enabled on the Camera, whereas Unity's Camera.main returns only an
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.scene.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public bool isTrigger;
	}

	public class Renderer : Component { }

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	// Made by the host, which plays the physics engine's part.
	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		// There is no physics engine: a force changes the velocity over one fixed step, an impulse at once.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;
	}

	public class Animator : Behaviour
	{
		public string state { get; private set; }

		public void Play(string stateName) { state = stateName; }

		/// <summary>
		/// Ignores transitionDuration and switches state at once, while Unity's Animator blends
		/// over that time.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
			Console.WriteLine("AudioSource.PlayOneShot: " + clip);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public struct TreeInstance
	{
		public Vector3 position;
		public int prototypeIndex;
	}

	public class TerrainData : Object
	{
		public Vector3 size;
		public TreeInstance[] treeInstances = new TreeInstance[0];
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;
	}
}

namespace UnityEditor
{
	// Only so that `using UnityEditor;` compiles.
	public static class EditorApplication { }
}
