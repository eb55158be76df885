// Stand-in for the Unity engine: objects, GameObjects, components and scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// A GameObject leaves the scene at the end of the frame, or t seconds later.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) {
			// A Component passed here fails this cast in the stub, whereas Unity destroys just
			// that component.
			Engine.Destroy ((GameObject)obj, t);
		}

		/// <summary>
		/// Copies a GameObject with its children and components. Fields that point into the original's
		/// hierarchy point into the copy; the copy is active and its scripts start afresh.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object {
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Copy ((GameObject)(Object)original, map);
			copy.activeSelf = false;
			foreach (Component component in map.Values.OfType<Component> ())
				component.Remap (map);
			copy.transform.parent = parent;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Unity leaves a copy of an inactive original inactive; this stub always activates the
			// copy.
			copy.SetActive (true);
			return (T)(Object)copy;
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> map) {
			// Unity names the copy with a "(Clone)" suffix; the stub keeps the original name.
			GameObject copy = new GameObject (source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component component in source.components.Where (c => !(c is Transform))) {
				Component clone = component.Clone ();
				copy.components.Add (clone);
				map [component] = clone;
			}
			foreach (Transform child in source.transform.children) {
				Transform childCopy = Copy (child.gameObject, map).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add (childCopy);
			}
			return copy;
		}

		/// <summary>
		/// The objects of type T on GameObjects active in the scene, GameObjects included.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.Cast<Object> ().Prepend (g)).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Scripts get OnEnable or OnDisable as their object's active state in the hierarchy changes.
		/// </summary>
		public void SetActive (bool value) {
			List<GameObject> subtree = Subtree ().ToList ();
			List<bool> was = subtree.Select (g => g.activeInHierarchy).ToList ();
			activeSelf = value;
			for (int i = 0; i < subtree.Count; i++)
				if (subtree [i].activeInHierarchy != was [i])
					subtree [i].Notify (value ? "OnEnable" : "OnDisable");
		}

		internal IEnumerable<GameObject> Subtree () {
			return transform.children.SelectMany (c => c.gameObject.Subtree ()).Prepend (this);
		}

		internal void Notify (string message) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().Where (s => s.enabled).ToList ())
				script.Call (message);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			// Unity also calls Awake here; the stub sends only OnEnable.
			if (component is MonoBehaviour script && activeInHierarchy)
				script.Call ("OnEnable");
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Calls the method, private or public, on each script of this object that has it.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			// A message that no script receives passes silently here, while Unity logs an error by
			// default.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				script.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		/// <summary>
		/// Setting a component's name leaves the GameObject's name unchanged here, unlike Unity,
		/// which renames the GameObject.
		/// </summary>
		public override string name => gameObject.name;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Clone () {
			return (Component)MemberwiseClone ();
		}

		internal void Remap (Dictionary<Object, Object> map) {
			for (Type type = GetType (); type != typeof (Object); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (field.GetValue (this) is Object value && map.TryGetValue (value, out Object copy))
						field.SetValue (this, copy);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal override Component Clone () {
			MonoBehaviour clone = (MonoBehaviour)base.Clone ();
			clone.started = false;
			return clone;
		}

		internal void Call (string method, params object[] args) {
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component {
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.rotation * localPosition + parent.position; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}
}
