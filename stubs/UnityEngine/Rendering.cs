// Stand-in written for this project: Unity 4's renderer, collider, material, shader, texture,
// camera and physics ray cast, enough for the app's picking and looks. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared;
		public bool enabled = true;
		public Material sharedMaterial { get { return shared; } set { shared = value; } }
		/// <summary>This renderer's own copy of its material, made on get when it has none, as in Unity.</summary>
		public Material material
		{
			get { if (shared != null && !shared.instance) shared = new Material(shared) { instance = true }; return shared; }
			set { shared = value; }
		}
		/// <summary>
		/// Bounds come from the transform alone through Engine.UnitCubeBounds, where Unity takes
		/// them from the mesh.
		/// </summary>
		public Bounds bounds { get { return Engine.UnitCubeBounds(transform); } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Bounds bounds { get { return Engine.UnitCubeBounds(transform); } }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		internal bool instance;
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source)
		{
			name = source.name + " (Instance)";
			shader = source.shader; color = source.color; mainTexture = source.mainTexture;
		}
		/// <summary>
		/// Only _MainTex is known here. Unity returns the texture of any texture property the
		/// material has.
		/// </summary>
		public Texture GetTexture(string propertyName) { return propertyName == "_MainTex" ? mainTexture : null; }
	}

	public class Shader : Object
	{
		internal static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		/// <summary>One Shader per name.</summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
		public Ray ScreenPointToRay(Vector3 screenPoint)
		{
			float aspect = (float)Screen.width / Screen.height;
			float nx = screenPoint.x / Screen.width * 2f - 1f, ny = screenPoint.y / Screen.height * 2f - 1f;
			Quaternion rot = transform.rotation;
			if (orthographic)
				return new Ray(transform.position + rot * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0), rot * Vector3.forward);
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Ray(transform.position, rot * new Vector3(nx * tan * aspect, ny * tan, 1f));
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object whose layer is in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			float best = distance;
			bool any = false;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Collider c = go.destroyed || !go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0 ? null : go.collider;
				float t;
				if (c != null && c.enabled && Engine.Intersect(ray, c.bounds, out t) && t <= best)
				{
					best = t; any = true;
					// Only transform is filled, and the ray meets the collider's box bounds. Unity
					// also sets point, distance, normal and collider, and tests the collider's own
					// shape.
					hit = new RaycastHit { transform = go.transform };
				}
			}
			return any;
		}
	}

}
