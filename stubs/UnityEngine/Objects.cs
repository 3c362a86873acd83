// Stand-in for the Unity engine's objects and components (UnityEngine): plain classes holding
// only what the game's scripts and the example call. Nothing is rendered, no physics is solved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aliveA = !ReferenceEquals (a, null) && !a.destroyed;
			bool aliveB = !ReferenceEquals (b, null) && !b.destroyed;
			return aliveA || aliveB ? ReferenceEquals (a, b) : true;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		// The object leaves the scene at once.
		public static void Destroy (Object obj) {
			GameObject gameObject = (GameObject)obj;
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components) {
				component.destroyed = true;
			}
			GameObject.all.Remove (gameObject);
		}

		// The object survives a single-mode scene load.
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {

		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;

		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		// Only active objects of the loaded scenes are found.
		public static GameObject FindGameObjectWithTag (string tag) {
			GameObject[] found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return all.FindAll (gameObject => gameObject.activeSelf && gameObject.tag == tag).ToArray ();
		}

		// Calls the method of that name, private too, on each component that has it.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				Call (component, methodName, value);
			}
		}

		internal static void Call (Component component, string methodName, object value = null) {
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (component, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken;
		internal bool started;

		// Runs the coroutine at once up to its first yield, then a step each frame.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				Engine.coroutines.Add (routine);
			}
		}
	}

	public class Transform : Component {

		public Vector3 position;
		// Turns are added up as euler angles in degrees.
		public Vector3 eulerAngles;

		// The unit vector the object faces: the z axis turned by the x and y angles.
		public Vector3 forward {
			get {
				double x = eulerAngles.x * Math.PI / 180;
				double y = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)(Math.Sin (y) * Math.Cos (x)), (float)-Math.Sin (x), (float)(Math.Cos (y) * Math.Cos (x)));
			}
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles += eulers;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}
	}

	public class Rigidbody : Component {

		public Vector3 velocity;

		public Vector3 position {
			get { return transform.position; }
			set { transform.position = value; }
		}

		// A force on a body of 1 kg over one step.
		public void AddForce (Vector3 force) {
			velocity += force * Time.deltaTime;
		}

		public void AddForce (float x, float y, float z) {
			AddForce (new Vector3 (x, y, z));
		}
	}

	public class Collider : Component {
	}

	public class Renderer : Component {

		public Material material = new Material (null);
	}

	public class MeshFilter : Component {

		public Mesh mesh;
	}

	public class Material : Object {

		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;

		public Material (Shader shader) {
			this.shader = shader;
		}
	}

	public class Shader : Object {
	}

	public class Texture : Object {
	}

	public class Mesh : Object {
	}

	public class AudioSource : Behaviour {

		public bool mute;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}
}
