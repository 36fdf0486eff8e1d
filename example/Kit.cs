// The example host's scene-building helpers: what a scene file would hold, made in code.
using System;
using UnityEngine;

namespace Example
{
	public static class Kit
	{
		public const int GuiLayer = 8, ModelLayer = 9;

		/// <summary>A GameObject under parent (on its layer) at that local position.</summary>
		public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
		{
			var go = new GameObject(name);
			if (parent != null)
			{
				go.transform.SetParent(parent.transform);
				go.layer = parent.layer;
			}
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
		{
			T c = (T)go.AddComponent(typeof(T));
			if (init != null) init(c);
			return c;
		}

		public static GameObject Scaled(GameObject go, float w, float h)
		{
			go.transform.localScale = new Vector3(w, h, 1);
			return go;
		}

		/// <summary>A label: NGUI 2 sizes text by scale (the font's pixel size).</summary>
		public static GameObject Label(string name, GameObject parent, string text, float x = 0, float y = 0, float size = 20)
		{
			GameObject go = Scaled(Obj(name, parent, x, y), size, size);
			Add<UILabel>(go, l => l.text = text);
			return go;
		}

		/// <summary>A sprite or background: a plain widget of that size.</summary>
		public static GameObject Sprite(string name, GameObject parent, float x, float y, float w, float h)
		{
			GameObject go = Scaled(Obj(name, parent, x, y), w, h);
			Add<UIWidget>(go);
			return go;
		}

		/// <summary>A button: a widget with a collider on the GUI layer, so a click there is on the GUI.</summary>
		public static GameObject Button(string name, GameObject parent, float x, float y, float w = 160, float h = 40)
		{
			GameObject go = Sprite(name, parent, x, y, w, h);
			Add<Collider>(go);
			return go;
		}

		public static GameObject Inactive(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		public static GameObject Prefab(GameObject go) { return Host.MakePrefab(go); }

		public static Texture2D Tex(string name, int w = 64, int h = 64) { return new Texture2D(w, h) { name = name }; }

		public static Material Mat(string name, string shader = "Diffuse", Texture tex = null)
		{
			return new Material(Shader.Find(shader)) { name = name, mainTexture = tex };
		}

		public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	}
}
