// Stand-in written for this project: the part of Unity 4 that loads scenes, sends the messages
// (Awake, OnEnable, Start, Update, OnDisable), runs coroutines and steps frames. The class Host holds
// the host program's own entry points (scene registry, frame step, reset); the rest is internal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host entry points: what the program that plays Unity's part calls.</summary>
	public static class Host
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		/// <summary>Where the engine prints (Debug.Log, print and the device stand-ins).</summary>
		public static TextWriter Output = Console.Out;
		public static string LoadedScene { get; private set; }

		public static void RegisterScene(string name, Action build) { builders[name] = build; }
		public static bool HasScene(string name) { return builders.ContainsKey(name); }

		/// <summary>Replaces the scene now: the builder creates the objects, beforeWake may change them, then they are awakened.
		/// If either throws, the new objects go and the old scene stays as it was.</summary>
		public static void LoadScene(string name, Action beforeWake = null)
		{
			if (!builders.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			List<GameObject> before = Engine.objects.ToList(), prefabs = Engine.prefabs.ToList();
			List<GameObject> old = before.Where(go => !go.prefab && !Engine.kept.Contains(go.transform.root.gameObject)).ToList();
			string oldScene = LoadedScene;
			Engine.objects.RemoveAll(old.Contains);
			Engine.prefabs.Clear();
			LoadedScene = name;
			Engine.building = true;
			try { builders[name](); if (beforeWake != null) beforeWake(); }
			catch
			{
				foreach (GameObject go in Engine.objects.Concat(Engine.prefabs).Except(before).ToArray()) Engine.DestroyNow(go);
				Engine.objects.Clear(); Engine.objects.AddRange(before);
				Engine.prefabs.Clear(); Engine.prefabs.AddRange(prefabs);
				LoadedScene = oldScene;
				throw;
			}
			finally { Engine.building = false; }
			foreach (GameObject go in old) Engine.DestroyNow(go);
			Engine.coroutines.RemoveAll(c => c.owner.destroyed);
			foreach (GameObject go in Engine.objects.ToArray())
				if (!go.destroyed && !go.prefab && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour && !((Behaviour)c).awoken && go.activeInHierarchy) Engine.Wake(c);
		}

		/// <summary>Keeps a GameObject and its children out of the scene: no messages, never found.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>().Concat(AllChildren(go.transform)).Distinct())
			{
				t.gameObject.prefab = true;
				Engine.objects.Remove(t.gameObject);
				Engine.prefabs.Add(t.gameObject);
			}
			return go;
		}
		static IEnumerable<Transform> AllChildren(Transform t) { return t.children.SelectMany(c => new[] { c }.Concat(AllChildren(c))); }

		/// <summary>The objects of the loaded scene (and those kept through loads), in creation order.</summary>
		public static IEnumerable<GameObject> SceneObjects { get { return Engine.objects.Where(g => !g.destroyed); } }

		/// <summary>One frame: input edges, Start and Update, coroutines, destruction, a pending level load.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			var live = Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in live)
				if (Engine.Runs(b) && !b.started) { b.started = true; Engine.Call(b, "Start", null); }
			foreach (MonoBehaviour b in live)
				if (Engine.Runs(b) && b.started) Engine.Call(b, "Update", null);
			Engine.RunCoroutines();
			Application.StepAsync();
			foreach (var d in Engine.destroyQueue.ToArray())
				if (d.Value <= Time.time + 1e-4f) { Engine.destroyQueue.Remove(d); Engine.DestroyNow(d.Key); }
			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				Application.pendingLevel = null;
				LoadScene(level);
			}
		}

		/// <summary>A fresh engine: no objects, no saved prefs, time zero, default input and screen.</summary>
		public static void Reset()
		{
			Engine.objects.Clear(); Engine.prefabs.Clear(); Engine.kept.Clear(); Engine.coroutines.Clear(); Engine.destroyQueue.Clear();
			builders.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0; Time.frameCount = 0; Time.deltaTime = 1f / 60f;
			Input.Clear();
			Screen.width = 1024; Screen.height = 768;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.forceNotReachable = false;
			Application.pendingLevel = null; Application.asyncOp = null;
			Shader.shaders.Clear();
			Random.seed = 1;
			LoadedScene = null;
		}
	}

	internal static class Engine
	{
		/// <summary>The world box of a unit cube under the transform.</summary>
		internal static Bounds UnitCubeBounds(Transform t)
		{
			var b = new Bounds(t.TransformPoint(new Vector3(-0.5f, -0.5f, -0.5f)), Vector3.zero);
			for (int i = 1; i < 8; i++)
				b.Encapsulate(t.TransformPoint(new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f)));
			return b;
		}

		/// <summary>Slab test: the distance along the ray to the box, if it is hit.</summary>
		internal static bool Intersect(Ray r, Bounds b, out float t)
		{
			float near = 0f, far = float.PositiveInfinity;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			t = near;
			return true;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> prefabs = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool building;

		internal static void Print(string line) { Host.Output.WriteLine(line); }

		internal static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Awake the first time, then OnEnable if enabled.</summary>
		internal static void Wake(Component c)
		{
			var b = c as Behaviour;
			if (b == null) return;
			if (!b.awoken)
			{
				b.awoken = true;
				if (b is MonoBehaviour) Call((MonoBehaviour)b, "Awake", null);
			}
			if (b.enabled && b is MonoBehaviour && !b.destroyed && b.gameObject.activeInHierarchy) Call((MonoBehaviour)b, "OnEnable", null);
		}

		/// <summary>An object turned on or off: its components and its active children's get the messages.</summary>
		internal static void Activation(GameObject go, bool on)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (on) Wake(c);
				else if (c is MonoBehaviour && ((Behaviour)c).awoken && ((Behaviour)c).enabled) Call((MonoBehaviour)c, "OnDisable", null);
			}
			if (!on) coroutines.RemoveAll(r => r.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.self) Activation(child.gameObject, on);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			var go = obj as GameObject;
			if (go == null)
			{
				var c = (Component)obj;
				SendOnDestroy(c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray()) SendOnDestroy(c);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
			kept.Remove(go);
			coroutines.RemoveAll(r => r.owner.gameObject == go);
		}

		/// <summary>OnDestroy goes to a behaviour that was awakened and is not gone yet.</summary>
		static void SendOnDestroy(Component c)
		{
			if (c is MonoBehaviour && ((Behaviour)c).awoken && !c.destroyed) Call((MonoBehaviour)c, "OnDestroy", null);
		}

		/// <summary>Unity's loader leaves no serialized string, array or List null.</summary>
		internal static void InitSerialized(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static MethodInfo Find(Type type, string name, bool withValue)
		{
			string key = type.FullName + ":" + name + ":" + withValue;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				var all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1).ToList();
				m = all.FirstOrDefault(x => x.GetParameters().Length == (withValue ? 1 : 0)) ?? all.FirstOrDefault();
			}
			return methods[key] = m;
		}

		/// <summary>A message: the named method, public or not; an IEnumerator result runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour b, string name, object value) { Invoke(b, name, value, value != null); }

		internal static object Invoke(MonoBehaviour b, string name, object value, bool withValue)
		{
			MethodInfo m = Find(b.GetType(), name, withValue);
			if (m == null) return null;
			object result = null;
			try { result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
			catch (ArgumentException e) { LogException(e); return null; }
			return result is IEnumerator ? StartCoroutine(b, (IEnumerator)result) : result;
		}

		internal static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("StartCoroutine on '" + owner.name + "': its object is inactive, so no coroutine runs");
				return null;
			}
			var c = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(c);
			Step(c);
			// As in Unity, a coroutine queues for its next step when it yields, so one started inside
			// another's step and yielding first also resumes first.
			if (!c.done && coroutines.Remove(c)) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more)
			{
				Finish(c);
				return;
			}
			c.waitingOn = c.routine.Current;
			c.yieldFrame = Time.frameCount;
			if (c.waitingOn is WaitForSeconds) c.resumeTime = Time.time + ((WaitForSeconds)c.waitingOn).seconds;
		}

		/// <summary>The coroutine ends now: those that wait on it go on next frame.</summary>
		internal static void Finish(Coroutine c)
		{
			c.done = true;
			c.doneFrame = Time.frameCount;
			coroutines.Remove(c);
		}

		static bool Due(Coroutine c)
		{
			object w = c.waitingOn;
			if (w is WaitForSeconds) return Time.time >= c.resumeTime - 1e-4f;
			if (w is Coroutine) return ((Coroutine)w).done && Time.frameCount >= ((Coroutine)w).doneFrame;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return Time.frameCount > c.yieldFrame;
		}

		internal static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && coroutines.Contains(c) && Due(c)) Step(c);
		}

		/// <summary>Object.Instantiate: the object with its children and components, fields copied and
		/// references inside the copied tree pointed at the copies; active, in the scene, awakened.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CloneTree(original, null, map);
			building = wasBuilding;
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (!building && copy.activeInHierarchy)
			{
				copy.self = false;
				copy.SetActive(true);
			}
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { layer = src.layer, tag = src.tag };
			go.self = src.self || parent == null;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) go.transform.SetParent(parent);
			foreach (Component c in src.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = go;
					go.components.Add(n);
					map[c] = n;
				}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType == typeof(Behaviour) && f.Name != "on") continue;
					object v = f.GetValue(from);
					Object o = v as Object;
					if (!ReferenceEquals(o, null) && map.ContainsKey(o)) v = map[o];
					else if (v is IList && !(v is Array) && f.FieldType.IsGenericType)
					{
						var list = (IList)Activator.CreateInstance(f.FieldType);
						foreach (object item in (IList)v) list.Add(item is Object && map.ContainsKey((Object)item) ? map[(Object)item] : item);
						v = list;
					}
					else if (v is Array) v = ((Array)v).Clone();
					f.SetValue(to, v);
				}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
