// Stand-in for the Unity engine, which can't run here: objects, components and the scene's list
// of live objects, with the members the game's scripts call. The example host drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Copies a GameObject, or a component's GameObject, into the scene and calls Awake on the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in source.components) copy.components.Add(c.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in copy.components.ToArray()) c.Call("Awake");
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj) {
			GameObject.live.Remove(obj as GameObject ?? ((Component)obj).gameObject);
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject g in GameObject.live) {
				if (!g.activeSelf) continue;
				foreach (Component c in g.components) if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}
	}

	public class GameObject : Object {
		// Stand-in only: the scene's live objects, in the order they were made.
		public static readonly List<GameObject> live = new List<GameObject>();
		public readonly List<Component> components = new List<Component>();
		// Stand-in only: set by DontDestroyOnLoad, so a level load keeps the object.
		public bool keep;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			live.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { base.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// Stand-in only: calls this component's own message (Awake, Update, OnTriggerEnter...) if it
		// has one, as the engine does.
		public void Call(string message, params object[] args) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
		}

		internal Component CopyTo(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	// No parent hierarchy: the local values are the object's own.
	public class Transform : Component {
		Quaternion rot = Quaternion.identity;

		public Vector3 position { get; set; }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion rotation { get { return rot; } set { rot = value.normalized; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rot.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 InverseTransformPoint(Vector3 point) { return InverseTransformDirection(point - position); }
		public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformDirection(Vector3 direction) { return rot.inverse * direction; }

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rot * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		// Turns +z toward the target, keeping +y up.
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler((float)(-Math.Asin(d.y / d.magnitude) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}
}
