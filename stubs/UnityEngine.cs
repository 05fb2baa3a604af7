// Plain stand-in for the Unity engine, not the engine: only what the game's scripts call, and a frame
// loop (Engine) that runs Awake, Start, Update and coroutines. Nothing is rendered, simulated or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class SerializeField : Attribute {}
	public struct Vector3 { public float x, y, z; }
	public struct Quaternion { public float x, y, z, w; }
	public struct Color {}

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool alive => !destroyed;
		/// <summary>
		/// Destroy marks the object at once here, while Unity waits until the end of the current
		/// frame.
		/// </summary>
		public static void Destroy (Object obj) { obj.destroyed = true; }
		static bool Alive (Object obj) => !ReferenceEquals (obj, null) && obj.alive;
		// As in Unity, a destroyed object equals null and tests false.
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || !Alive (a) && !Alive (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object obj) => Alive (obj);
	}
	public class Sprite : Object {}
	public class AudioClip : Object {}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component> ();
		public GameObject (string name = "GameObject")
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}
		public void SetActive (bool value) { activeSelf = value; }
		/// <summary>
		/// Awake runs inside AddComponent here even on an inactive GameObject, while Unity defers
		/// it until the object is first activated.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			// The loader gives each serialized list an empty one.
			foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition () == typeof (List<>) && f.GetValue (component) == null)
					f.SetValue (component, Activator.CreateInstance (f.FieldType));
			components.Add (component);
			(component as MonoBehaviour)?.Call ("Awake");
			return component;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		internal IEnumerable<MonoBehaviour> Behaviours () => components.OfType<MonoBehaviour> ().ToList ();
		/// <summary>
		/// A method that no behaviour has is skipped silently here, while Unity's SendMessage by
		/// default logs an error.
		/// </summary>
		public void SendMessage (string method, object value)
		{
			foreach (MonoBehaviour b in Behaviours ())
				b.Call (method, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => !destroyed && gameObject.alive;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation;
		List<Transform> children = new List<Transform> ();
		/// <summary>
		/// This only adds to the new parent's children: unlike Unity, it neither removes the
		/// transform from an old parent nor touches positions.
		/// </summary>
		public void SetParent (Transform parent) { parent.children.Add (this); }
		public IEnumerator GetEnumerator () => children.GetEnumerator ();
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal void Call (string method, params object[] args)
		{
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
		}
		public void StartCoroutine (IEnumerator routine) { Engine.Resume (new Engine.Routine { owner = this, steps = routine }); }
	}

	public class Collider : Component {}
	public class Rigidbody : Component {
		public bool useGravity = true, isKinematic;
		public Vector3 velocity;
		// No simulation: a force only changes the velocity, and not on a kinematic body.
		public void AddForce (float x, float y, float z)
		{
			if (!isKinematic) {
				velocity.x += x;
				velocity.y += y;
				velocity.z += z;
			}
		}
	}
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
	public class Animator : Component {
		Dictionary<string, float> values = new Dictionary<string, float> ();
		public void SetFloat (string id, float value) { values [id] = value; }
		public float GetFloat (string id) => values.GetValueOrDefault (id);
		public void SetInteger (string id, int value) { values [id] = value; }
		public int GetInteger (string id) => (int) GetFloat (id);
	}

	public static class Time {
		public static float time, deltaTime;
		public static int frameCount;
	}
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) { ints [key] = value; }
	}
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// The engine's part: the loaded scene's objects, its frames and its coroutines.
	public static class Engine {
		internal class Routine { internal MonoBehaviour owner; internal IEnumerator steps; internal float resumeAt; }
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();

		// Drops the last scene, its objects and its coroutines; PlayerPrefs and Time go on.
		public static void LoadScene ()
		{
			objects.Clear ();
			routines.Clear ();
		}
		public static void Frame (float deltaTime)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> active = objects.Where (o => o && o.activeSelf).SelectMany (o => o.Behaviours ()).ToList ();
			foreach (MonoBehaviour b in active.Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (MonoBehaviour b in active)
				b.Call ("Update");
			foreach (Routine r in routines.ToList ())
				if (Time.time >= r.resumeAt)
					Resume (r);
		}
		internal static void Resume (Routine r)
		{
			routines.Remove (r);
			// A coroutine here stops only when its owner is destroyed, while Unity also stops it
			// when the owner's GameObject is deactivated.
			if (r.owner && r.steps.MoveNext ()) {
				r.resumeAt = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0f);
				routines.Add (r);
			}
		}
	}
}
