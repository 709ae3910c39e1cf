// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the scene and message rules that Engine.cs runs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in the engine, a destroyed object compares equal to null.
		internal static bool IsNull (Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) {
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull(o); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}
		public static void Destroy (Object obj) { Engine.Destroy(obj); }
		/// <summary>
		/// Gives only the name, where Unity's ToString also adds the object's type in parentheses.
		/// </summary>
		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal GameObject root { get { return transform.parent is null ? this : transform.parent.gameObject.root; } }
		internal bool inScene { get { return !destroyed && !root.prefab; } }
		internal string path { get { return (transform.parent is null ? "" : transform.parent.gameObject.path) + "/" + name; } }

		public void SetActive (bool value) {
			activeSelf = value;
			if (value && activeInHierarchy && !Engine.building) Engine.AwakeTree(this);
		}

		internal void Attach (Component c) {
			c.go = this;
			components.Add(c);
			Engine.components.Add(c);
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			Engine.Serialize(c);
			Attach(c);
			if (activeInHierarchy && !Engine.building) Engine.AwakeTree(this);
			return c;
		}
		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}
		public Component GetComponent (string type) {
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		// This object's and its active children's, depth first.
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) found.Add((T)c);
			foreach (Transform t in transform.children) if (t.gameObject.activeSelf) found.AddRange(t.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// Calls the method on every script of this object, whatever its access.
		public void SendMessage (string methodName) {
			if (!Engine.Send(this, methodName)) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		// A name, or a path of names such as "/Level2/Dino1/Location" (from a root when it starts with /).
		public static GameObject Find (string name) {
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.Live()) {
				Transform t = go.transform;
				int i = parts.Length - 1;
				for (; i >= 0 && !(t is null) && t.name == parts[i]; i--) t = t.parent;
				if (i < 0 && (!name.StartsWith("/") || t is null)) return go;
			}
			return null;
		}
		/// <summary>
		/// A tag that was never defined just finds nothing here, null from this method or an empty
		/// array from FindGameObjectsWithTag, unlike Unity, which throws for a tag not set up in
		/// the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject go in Engine.Live()) if (go.tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.Live()) if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent (string type) { return go.GetComponent(type); }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke (string methodName, float time) { Engine.Invoke(this, methodName, time); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines(this); }
		public static void print (object message) { Debug.Log(message); }
	}

	public class Coroutine {}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component {
		Vector3 local;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform () {}
		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Vector3 position {
			// Transforms have no scale in this stub, so a child's world position is only its
			// parent's position plus the rotated local offset, where Unity also scales that offset
			// by the parent's scale.
			get { return parentT is null ? local : parentT.position + parentT.rotation * local; }
			set { local = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}
		public Quaternion rotation {
			get { return parentT is null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}
		internal void SetParent (Transform value) {
			if (!(parentT is null)) parentT.children.Remove(this);
			parentT = value;
			if (!(value is null)) value.children.Add(this);
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public void Rotate (float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		// Finds a child by name or by a path such as "EjectingPorts/Muzzle", inactive ones too.
		public Transform Find (string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
				if (next is null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild (string name) { return Find(name); }
	}
}
