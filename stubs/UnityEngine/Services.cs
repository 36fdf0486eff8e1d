// Stand-in written for this project: Unity 4's input, screen, time, application, resources,
// player prefs, WWW, logging and sound, as the app's scripts call them. The host sets input, screen,
// platform and data path; the browser, window, device and speaker are one printed line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int tapCount;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly bool[] prev = new bool[3], down = new bool[3];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>Host entry points: the touches, buttons, axes and mouse point of the coming frame.</summary>
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly bool[] buttons = new bool[3];
		public static Vector3 mousePosition;
		public static void SetAxis(string name, float value) { axes[name] = value; }

		internal static void NextFrame()
		{
			for (int i = 0; i < 3; i++) { down[i] = buttons[i] && !prev[i]; prev[i] = buttons[i]; }
		}
		internal static void Clear()
		{
			touches.Clear(); axes.Clear(); mousePosition = Vector3.zero;
			for (int i = 0; i < 3; i++) buttons[i] = prev[i] = down[i] = false;
		}

		public static int touchCount { get { return touches.Count; } }
		/// <summary>A zeroed Touch where there is no such touch.</summary>
		public static Touch GetTouch(int index) { return index < touches.Count ? touches[index] : new Touch(); }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Time
	{
		/// <summary>The fixed step the host sets.</summary>
		public static float deltaTime = 1f / 60f;
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		internal int steps;
		public float progress { get { return Math.Min(1f, steps * 0.15f); } }
		public bool isDone { get { return progress >= 1f; } }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		/// <summary>The folder that holds Resources/; the host points it at its copy.</summary>
		public static string dataPath = "";
		/// <summary>Host entry point: the device's network, reachable unless this is set.</summary>
		public static bool forceNotReachable;
		internal static string pendingLevel;
		internal static AsyncOperation asyncOp;

		public static void LoadLevel(string name) { pendingLevel = name; }
		/// <summary>Progress rises a step a frame; at 1 the scene switches at the end of that frame.</summary>
		public static AsyncOperation LoadLevelAsync(string name) { return asyncOp = new AsyncOperation { level = name }; }
		internal static void StepAsync()
		{
			if (asyncOp == null) return;
			asyncOp.steps++;
			if (asyncOp.isDone) { pendingLevel = asyncOp.level; asyncOp = null; }
		}

		public static NetworkReachability internetReachability
		{
			get { return forceNotReachable ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}
		public static void OpenURL(string url) { Engine.Print("[browser] open " + url); }
		public static void Quit() { Engine.Print("[window] quit"); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("[device] vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(Convert.ToString(message)); }
		public static void LogWarning(object message) { Engine.Print("Warning: " + message); }
		public static void LogError(object message) { Engine.Print("Error: " + message); }
	}

	public static class Resources
	{
		/// <summary>Application.dataPath/Resources/path.txt as a TextAsset, else path.png or .jpg as a
		/// Texture2D of the image's size, else null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(Application.dataPath, "Resources", path + ".txt");
			if (File.Exists(file)) return new TextAsset { text = File.ReadAllText(file), name = Path.GetFileName(path) };
			string image = new[] { ".png", ".jpg" }.Select(e => Path.Combine(Application.dataPath, "Resources", path + e)).FirstOrDefault(File.Exists);
			if (image == null) return null;
			int w, h;
			WWW.ImageSize(File.ReadAllBytes(image), out w, out h);
			return new Texture2D(w, h) { name = Path.GetFileName(path) };
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	/// <summary>An HTTP GET, done when made; the texture's size comes from the PNG or JPEG header.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		byte[] bytes;
		public string url, error;
		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			this.url = url;
			try
			{
				HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				else bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
			}
			catch (Exception e) { error = e.Message; }
		}

		public Texture2D texture
		{
			get
			{
				int w, h;
				ImageSize(bytes ?? new byte[0], out w, out h);
				return new Texture2D(w, h) { name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath) };
			}
		}

		public void Dispose() { bytes = null; }

		internal static void ImageSize(byte[] b, out int w, out int h)
		{
			w = h = 8;
			if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P')
			{
				w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
				h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
				return;
			}
			for (int i = 2; b.Length > 4 && b[0] == 0xFF && b[1] == 0xD8 && i + 9 < b.Length; )
			{
				if (b[i] != 0xFF) return;
				int marker = b[i + 1], len = b[i + 2] << 8 | b[i + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					h = b[i + 5] << 8 | b[i + 6];
					w = b[i + 7] << 8 | b[i + 8];
					return;
				}
				i += 2 + len;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { Engine.Print("[sound] " + (clip == null ? "(no clip)" : clip.name)); }
	}
}
