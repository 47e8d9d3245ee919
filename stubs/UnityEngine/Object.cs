// Engine stand-in (not Unity): the object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with Unity 4's component shortcuts (audio, renderer, animation, ...).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy(Object obj) { Host.Destroy(obj); }

		/// <summary>Copies a prefab into the scene and wakes the copy at once.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The cast means only a GameObject can be copied here; Unity also accepts a component,
			// copies its whole GameObject and returns the copied component.
			GameObject copy = ((GameObject)original).Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Say(copy.name + " made at " + position);
			Host.Wake(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.roots.Add(this);
		}

		/// <summary>The names from the root down, for the lines printed.</summary>
		internal string path { get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; } }

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			Host.Say(path + (value ? " shown" : " hidden"));
			if (value) Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class {
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public static GameObject Find(string name) { return Host.Active().Find(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Host.Active().Find(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().FindAll(g => g.tag == tag).ToArray(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		internal GameObject Copy() {
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component k = c.Clone();
				k.gameObject = copy;
				k.Copied();
				copy.components.Add(k);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}

		internal void Detach() {
			if (transform.parent != null) transform.parent.children.Remove(transform);
			else Host.roots.Remove(this);
		}

		internal void Kill() {
			destroyed = true;
			foreach (Transform child in transform.children) child.gameObject.Kill();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		internal Component Clone() { return (Component)MemberwiseClone(); }

		/// <summary>Gives a fresh copy its own state where a plain field copy would share it.</summary>
		internal virtual void Copied() { }
	}

	public class Behaviour : Component {
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Host.Begin(this, routine); }
		public void StartCoroutine(string methodName) { Host.Begin(this, (IEnumerator)Host.Send(this, methodName)); }

		internal override void Copied() { awoken = started = false; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		/// <summary>Setting it keeps the local position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			// Unity keeps the world position and rotation when parent is set; this stub keeps the
			// local ones, so the object moves along with its new parent.
			set {
				gameObject.Detach();
				parentTransform = value;
				if (value != null) value.children.Add(this);
				else Host.roots.Add(gameObject);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		/// <summary>A direct child by name, active or not.</summary>
		public Transform Find(string name) { return children.Find(c => c.name == name); }
		/// <summary>
		/// As with Find, only a direct child's name matches here, whereas Unity's Transform.Find
		/// also takes a path such as a/b.
		/// </summary>
		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
