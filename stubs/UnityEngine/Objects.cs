// Stand-in written for this project: Unity 4's object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform) on the engine loop in Engine.cs. Draws nothing. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value ?? ""; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>A component of that type or a subclass on an active object of the scene, enabled or not.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public static void Destroy(Object obj, float t = 0f) { if (obj != null) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			Engine.kept.Add(go.transform.root.gameObject);
		}
		/// <summary>
		/// Only a GameObject can be copied here. A Component argument fails the cast and throws,
		/// unlike Unity, which copies the component's object and returns the matching component of
		/// the copy.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, prefab;
		string objTag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
		}
		public GameObject gameObject { get { return this; } }
		public string tag { get { return objTag; } set { objTag = value; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>Unity 4's obsolete active: reads as activeInHierarchy, sets as SetActive.</summary>
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy && !Engine.building && !prefab) Engine.Activation(this, value);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			Engine.InitSerialized(c);
			components.Add(c);
			if (!Engine.building && !prefab && activeInHierarchy) Engine.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}
		static void Collect(GameObject go, Type type, List<Component> found)
		{
			found.AddRange(go.GetComponents(type));
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.self) Collect(child.gameObject, type, found);
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type).FirstOrDefault(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>Calls the method on every component, in the order they were added.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// When no component has the method, nothing happens here. Unity's default option
			// requires a receiver and logs an error.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call((MonoBehaviour)c, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Camera camera { get { return go.camera; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && !destroyed && go.activeInHierarchy && this is MonoBehaviour)
					Engine.Call((MonoBehaviour)this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitingOn;
		internal string methodName;
		internal bool done;
		internal int doneFrame, yieldFrame;
		internal float resumeTime;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		/// <summary>An IEnumerator method runs as a coroutine; a void one runs at once and its Coroutine ends next frame.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			object result = Engine.Invoke(this, methodName, null, false);
			if (result is Coroutine) { ((Coroutine)result).methodName = methodName; return (Coroutine)result; }
			return new Coroutine { owner = this, done = true, doneFrame = Time.frameCount + 1 };
		}
		/// <summary>Ends the coroutines this behaviour started by that method's name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName).ToArray()) Engine.Finish(c);
		}
		public static void print(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public sealed class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return parentT; }
			set { Vector3 p = position; SetParent(value); position = p; }
		}
		/// <summary>Host entry point: reparents keeping the local values.</summary>
		public void SetParent(Transform value)
		{
			// Unity's SetParent(parent) keeps the world position by default. This one leaves the
			// local values as they are, so world position, rotation and scale follow the new
			// parent.
			if (parentT != null) parentT.children.Remove(this);
			parentT = value;
			if (value != null) value.children.Add(this);
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
		}
		public void Translate(float x, float y, float z, Space relativeTo)
		{
			Vector3 d = new Vector3(x, y, z);
			position += relativeTo == Space.Self ? rotation * d : d;
		}
	}

	public enum Space { World, Self }
}
