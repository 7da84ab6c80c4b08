// Plain stand-in for the Unity engine, written from the calls of the game's scripts and of the player: objects,
// components, behaviours and transforms. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		internal Object Copy() {
			return (Object)MemberwiseClone();
		}

		public static T Instantiate<T>(T original) where T : Object {
			return Clone(original, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// The rotation argument is ignored; Unity applies it to the clone.
			return Clone(original, position);
		}

		static T Clone<T>(T original, Vector3? position) where T : Object {
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : original as GameObject;
			int from = Engine.objects.Count;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			if (position != null)
				clone.transform.position = position.Value;
			Engine.Wake(from);
			return part != null ? (T)(Object)clone.components[source.components.IndexOf(part)] : (T)(Object)clone;
		}

		public static void Destroy(GameObject obj) {
			Engine.doomed.Add(obj);
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, gone;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T part = new T();
			part.gameObject = this;
			if (part is Transform) {
				components.Remove(transform);
				transform = part as Transform;
			}
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's
			// behaviours.
			active = value;
		}

		public void SendMessage(string methodName, object value = null) {
			// With no script having the method, this stub does nothing, unlike Unity, which logs
			// an error by default.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}

		public static GameObject Find(string name) {
			// Names are compared whole; Unity also accepts a path with slashes.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		internal IEnumerable<GameObject> Tree() {
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject o in child.gameObject.Tree())
					yield return o;
		}

		internal GameObject Clone(Transform parent) {
			GameObject clone = (GameObject)Copy();
			clone.components = components.Select(p => (Component)p.Copy()).ToList();
			clone.components.ForEach(p => p.gameObject = clone);
			clone.transform = (Transform)clone.components[components.IndexOf(transform)];
			clone.transform.children = new List<Transform>();
			clone.transform.parent = null;
			clone.transform.SetParent(parent, false);
			Engine.objects.Add(clone);
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		float angle;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; internal set; }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Turn(localPosition, parent.eulerAngles.z); }
			set { localPosition = parent == null ? value : Turn(value - parent.position, -parent.eulerAngles.z); }
		}

		public Vector3 eulerAngles {
			get { return new Vector3(0, 0, angle + (parent == null ? 0 : parent.eulerAngles.z)); }
		}

		public Vector3 right {
			get { return Turn(Vector3.right, eulerAngles.z); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void Rotate(Vector3 eulers) {
			// Only the z angle is kept; Unity turns about all three axes.
			angle += eulers.z;
		}

		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 world = position;
			if (parent != null)
				parent.children.Remove(this);
			parent = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays)
				position = world;
		}

		static Vector3 Turn(Vector3 v, float degrees) {
			double a = degrees * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
		}
	}

	public class RectTransform : Transform {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
