// The example host: plays Unity's part for src/. It registers the scenes, runs frames and turns
// typed commands into the taps, clicks and inspector changes that Unity and NGUI would deliver.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Drives the engine from text commands. Start resets and configures it and loads a scene.
	/// After that, each Execute call parses one line and dispatches it through Run, which turns it
	/// into input state, frames, message sends or reflective member writes. All status and error
	/// lines go to the writer given to the constructor.
	/// </summary>
	public class AppHost
	{
		/// <summary>
		/// Receives every line this class prints; Start also assigns it to Host.Output.
		/// </summary>
		readonly TextWriter output;
		/// <summary>
		/// Numbers are parsed and printed with a dot on any machine locale, so "0.5" means one half
		/// everywhere.
		/// </summary>
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		public AppHost(TextWriter output) { this.output = output; }

		/// <summary>A fresh engine with the scenes registered and the first scene loaded; offline: the device has no network.</summary>
		public bool Start(string platform, string screen, string scene, bool offline = false)
		{
			// Reset runs first; platform, screen and data path are assigned afterwards, so the
			// registered scenes and the loaded scene see these values.
			Host.Reset();
			Host.Output = output;
			Application.forceNotReachable = offline;
			RuntimePlatform p;
			// The screen text is WIDTHxHEIGHT, e.g. "1024x768" splits into {"1024","768"}; any
			// other number of parts is rejected on the next line.
			string[] size = screen.Split('x');
			// Enum.TryParse accepts a RuntimePlatform member name (case-sensitive here) or a
			// number.
			if (!Enum.TryParse(platform, out p) || size.Length != 2) { output.WriteLine("bad --platform or --screen"); return false; }
			Application.platform = p;
			Screen.width = int.Parse(size[0]);
			Screen.height = int.Parse(size[1]);
			Application.dataPath = AppContext.BaseDirectory;
			// Registration must come before HasScene, which can only know registered names.
			Scenes.Register();
			// An unknown scene name returns false without loading anything, though the engine has
			// already been reset and configured.
			if (!Host.HasScene(scene)) { output.WriteLine("no scene named " + scene); return false; }
			Host.LoadScene(scene);
			output.WriteLine("scene " + scene);
			return true;
		}

		/// <summary>Runs one command line; a wrong command or name prints one line and changes nothing.</summary>
		public void Execute(string line)
		{
			// Empty entries are dropped, so "click   Foo" gives {"click","Foo"}.
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # do nothing, which lets command
			// scripts carry comments.
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			// The trimmed full line is passed as well, so Run can recover names and values that
			// hold spaces.
			try { Run(w[0], w.Skip(1).ToArray(), line.Trim()); }
			catch (Exception e) when (e is HostError || e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
			{
				output.WriteLine("error: " + e.Message);
			}
		}

		/// <summary>
		/// Marks failures the host detects itself (unknown command, missing object, component or
		/// member); only its message is printed.
		/// </summary>
		class HostError : Exception { public HostError(string m) : base(m) { } }

		void Run(string cmd, string[] a, string line)
		{
			// The line without its command word, e.g. "click Main Button" gives "Main Button"; it
			// is used where a name may contain spaces.
			string rest = line.Substring(cmd.Length).Trim();
			switch (cmd)
			{
				// The whole rest is the object name or A/B path, spaces included.
				case "click": Need(a, 1); Find(rest).SendMessage("OnClick"); break;
				// The first word is the popup's name, so it cannot hold spaces; everything after
				// it, inner spacing kept, becomes the selection.
				case "select": Need(a, 2); Popup(a[0]).selection = Tail(rest, 1); break;
				case "type": Need(a, 1); Label(a[0]).text = Tail(rest, 1); break;
				// mouse X Y [BUTTON], with button 0 when omitted.
				case "mouse": Need(a, 2); Mouse(F(a[0]), F(a[1]), a.Length > 2 ? int.Parse(a[2]) : 0); break;
				// The button index comes first here, unlike mouse: drag BUTTON DX DY.
				case "drag": Need(a, 3); Drag(int.Parse(a[0]), F(a[1]), F(a[2])); break;
				// The wheel axis holds the value for exactly one frame and is then zeroed, so one
				// command gives one scroll step.
				case "scroll": Need(a, 1); Input.SetAxis("Mouse ScrollWheel", F(a[0])); Frames(1); Input.SetAxis("Mouse ScrollWheel", 0); break;
				// touch X Y [TAPS], with one tap when omitted.
				case "touch": Need(a, 2); Tap(F(a[0]), F(a[1]), a.Length > 2 ? int.Parse(a[2]) : 1); break;
				case "swipe": Need(a, 2); Swipe(F(a[0]), F(a[1])); break;
				case "pinch": Need(a, 1); Pinch(F(a[0])); break;
				// Seconds are turned into a frame count. The small subtraction stops float
				// rounding from adding a frame: 1 second at deltaTime 0.02 gives about 50.0000007,
				// minus 0.001 is 49.999, and the ceiling is 50, not 51. A wait of 0 runs no frame.
				case "wait": Need(a, 1); Frames((int)Math.Ceiling(F(a[0]) / Time.deltaTime - 1e-3)); break;
				case "frames": Need(a, 1); Frames(int.Parse(a[0])); break;
				case "show": Need(a, 1); Show(a); break;
				// The last word is the message; the words before it, joined by single spaces, name
				// the object.
				case "send": Need(a, 2); Find(string.Join(" ", a.Take(a.Length - 1))).SendMessage(a[a.Length - 1]); break;
				case "set": Need(a, 4); Set(a); break;
				case "load": Need(a, 1); Load(a); break;
				default: throw new HostError("unknown command " + cmd);
			}
		}

		/// <summary>
		/// Throws before any argument is indexed, so a short command reports missing arguments
		/// rather than an index error.
		/// </summary>
		static void Need(string[] a, int n) { if (a.Length < n) throw new HostError("missing arguments"); }
		static float F(string s) { return float.Parse(s, Inv); }
		/// <summary>
		/// Splits into at most skip+1 pieces, so the last piece keeps its inner spacing. Tail("pop
		/// a b  c", 1) gives {"pop","a b  c"}, which returns "a b  c". A rest of one word returns
		/// "".
		/// </summary>
		static string Tail(string rest, int skip) { return string.Join(" ", rest.Split(new[] { ' ' }, skip + 1).Skip(skip)); }

		/// <summary>
		/// A count of zero or less runs no frame.
		/// </summary>
		public void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

		/// <summary>An object of the scene by name, or by a path A/B (B a child of A); active ones first.</summary>
		public GameObject Find(string path)
		{
			// "A/B" gives {"A","B"}; matching starts from the last part.
			string[] parts = path.Split('/');
			// OrderBy is stable, so active matches come first and ties keep SceneObjects order;
			// the first of these is returned.
			var found = Host.SceneObjects.Where(g => Matches(g.transform, parts, parts.Length - 1)).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
			if (found == null) throw new HostError("no object named " + path);
			return found;
		}
		/// <summary>
		/// Checks the object's name against parts[i], then its parent against parts[i-1], down to
		/// parts[0]. parts[0] need not be a root, so "A/B" matches any B whose direct parent is
		/// named A. A name containing '/' itself cannot be matched.
		/// </summary>
		static bool Matches(Transform t, string[] parts, int i)
		{
			if (t == null || t.gameObject.name != parts[i]) return false;
			return i == 0 || Matches(t.parent, parts, i - 1);
		}

		UIPopupList Popup(string name) { return (UIPopupList)Need(Find(name).GetComponent(typeof(UIPopupList)), name, "popup list"); }
		UILabel Label(string name) { return (UILabel)Need(Find(name).GetComponent(typeof(UILabel)), name, "label"); }
		static Component Need(Component c, string name, string what) { if (c == null) throw new HostError(name + " has no " + what); return c; }
		static Component Component(GameObject go, string type) { return Need(ComponentOrNull(go, type), go.name, type); }
		/// <summary>
		/// Matches on the exact short class name of each component, the first in GetComponents
		/// order: "UILabel" finds a UILabel, but "UIWidget" finds only a component whose own class
		/// is UIWidget.
		/// </summary>
		static Component ComponentOrNull(GameObject go, string type) { return go.GetComponents(typeof(Component)).FirstOrDefault(c => c.GetType().Name == type); }

		/// <summary>
		/// The press is held for one frame and the release gets a frame of its own, so each is seen
		/// in a separate frame.
		/// </summary>
		void Mouse(float x, float y, int button)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.buttons[button] = true;
			Frames(1);
			Input.buttons[button] = false;
			Frames(1);
		}

		/// <summary>
		/// Moves in ten equal steps, each frame seeing the step on the Mouse X/Y axes and the
		/// position advanced by it. drag 0 100 50 moves 10,5 per frame, 100,50 in all from the
		/// current position. The axes are zeroed before the release frame, which then sees no
		/// movement.
		/// </summary>
		void Drag(int button, float dx, float dy)
		{
			Input.buttons[button] = true;
			for (int i = 0; i < 10; i++)
			{
				Input.SetAxis("Mouse X", dx / 10); Input.SetAxis("Mouse Y", dy / 10);
				Input.mousePosition += new Vector3(dx / 10, dy / 10, 0);
				Frames(1);
			}
			Input.SetAxis("Mouse X", 0); Input.SetAxis("Mouse Y", 0);
			Input.buttons[button] = false;
			Frames(1);
		}

		static Touch Finger(Vector2 at, Vector2 delta, TouchPhase phase, int taps)
		{
			return new Touch { position = at, deltaPosition = delta, phase = phase, tapCount = taps };
		}

		/// <summary>
		/// The touch is added at index 0 because every gesture here clears Input.touches when it
		/// ends. It is Began for one frame, then Ended at the same spot for the next.
		/// </summary>
		void Tap(float x, float y, int taps)
		{
			var at = new Vector2(x, y);
			Input.touches.Add(Finger(at, new Vector2(0, 0), TouchPhase.Began, taps));
			Frames(1);
			Input.touches[0] = Finger(at, new Vector2(0, 0), TouchPhase.Ended, taps);
			Frames(1);
			Input.touches.Clear();
		}

		/// <summary>
		/// Starts at screen centre and makes ten Moved frames: swipe 200 0 on 1024x768 goes from
		/// (512,384) to (712,384), 20 px per frame, and then Ended there.
		/// </summary>
		void Swipe(float dx, float dy)
		{
			var at = new Vector2(Screen.width / 2f, Screen.height / 2f);
			var step = new Vector2(dx / 10, dy / 10);
			Input.touches.Add(Finger(at, new Vector2(0, 0), TouchPhase.Began, 1));
			Frames(1);
			for (int i = 0; i < 10; i++)
			{
				at = at + step;
				Input.touches[0] = Finger(at, step, TouchPhase.Moved, 1);
				Frames(1);
			}
			Input.touches[0] = Finger(at, new Vector2(0, 0), TouchPhase.Ended, 1);
			Frames(1);
			Input.touches.Clear();
		}

		/// <summary>
		/// Two fingers start 200 px apart around the centre, and each of ten frames moves each
		/// finger delta/20 outward. pinch 100 moves each finger 5 px per frame, 50 in all, widening
		/// the gap from 200 to 300; a negative delta brings them together. Finger 0 reports the
		/// mirrored delta.
		/// </summary>
		void Pinch(float delta)
		{
			Vector2 c = new Vector2(Screen.width / 2f, Screen.height / 2f), a = c - new Vector2(100, 0), b = c + new Vector2(100, 0);
			var step = new Vector2(delta / 20, 0);
			Input.touches.Add(Finger(a, new Vector2(0, 0), TouchPhase.Began, 1));
			Input.touches.Add(Finger(b, new Vector2(0, 0), TouchPhase.Began, 1));
			Frames(1);
			for (int i = 0; i < 10; i++)
			{
				a = a - step; b = b + step;
				Input.touches[0] = Finger(a, new Vector2(-step.x, 0), TouchPhase.Moved, 1);
				Input.touches[1] = Finger(b, step, TouchPhase.Moved, 1);
				Frames(1);
			}
			Input.touches[0] = Finger(a, new Vector2(0, 0), TouchPhase.Ended, 1);
			Input.touches[1] = Finger(b, new Vector2(0, 0), TouchPhase.Ended, 1);
			Frames(1);
			Input.touches.Clear();
		}

		void Load(string[] a)
		{
			if (!Host.HasScene(a[0])) throw new HostError("no scene named " + a[0]);
			// The changes are given to LoadScene as a callback rather than applied here.
			Host.LoadScene(a[0], () =>
			{
				foreach (string change in a.Skip(1))
				{
					// Each change is NAME.COMPONENT.FIELD=VALUE, split at the first '=', so the
					// value may contain '='. A change without '=', or whose left side has other
					// than three dot-separated parts (such as a name containing a dot), is
					// rejected.
					int eq = change.IndexOf('=');
					string[] p = eq < 0 ? new string[0] : change.Substring(0, eq).Split('.');
					if (p.Length != 3) throw new HostError("expected NAME.COMPONENT.FIELD=VALUE: " + change);
					SetMember(Component(Find(p[0]), p[1]), p[2], change.Substring(eq + 1));
				}
			});
			output.WriteLine("scene " + a[0]);
		}

		/// <summary>set NAME COMPONENT FIELD VALUE: NAME and VALUE may hold spaces; NAME is the first words that name an object with that component.</summary>
		void Set(string[] a)
		{
			// n is the number of leading words taken as the object name.
			int n = 1;
			Component target;
			while ((target = Named(string.Join(" ", a.Take(n)), a[n])) == null && n < a.Length - 3) n++;
			// When no split matched, the lookup is repeated with the last n only so that Find or
			// Component throws the error naming what is missing. The value is the remaining words
			// joined by single spaces.
			SetMember(target ?? Component(Find(string.Join(" ", a.Take(n))), a[n]), a[n + 1], string.Join(" ", a.Skip(n + 2)));
		}

		/// <summary>The inspector: a field or property set from text.</summary>
		void SetMember(object target, string member, string text)
		{
			MemberInfo m = MemberOf(target, member);
			var f = m as FieldInfo;
			var p = m as PropertyInfo;
			// The text is converted to the member's declared type before the write.
			object value = Parse(f != null ? f.FieldType : p.PropertyType, text);
			if (f != null) f.SetValue(target, value); else p.SetValue(target, value);
		}

		object Parse(Type type, string text)
		{
			if (type == typeof(string)) return text;
			if (type == typeof(bool)) return bool.Parse(text);
			if (type == typeof(int)) return int.Parse(text, Inv);
			if (type == typeof(float)) return F(text);
			if (type.IsEnum) return Enum.Parse(type, text);
			// Expects "x,y,z" in invariant form, e.g. "1,2.5,0"; fewer than three numbers raise an
			// index error, which Execute reports.
			if (type == typeof(Vector3)) { float[] v = text.Split(',').Select(F).ToArray(); return new Vector3(v[0], v[1], v[2]); }
			// The literal "null" clears a reference; any other text is looked up as an object name
			// or path.
			if (type == typeof(GameObject)) return text == "null" ? null : Find(text);
			if (type == typeof(Transform)) return text == "null" ? null : Find(text).transform;
			// Split on commas with no trimming, so "a, b" gives "a" and " b".
			if (type == typeof(string[])) return text.Split(',');
			if (type == typeof(System.Collections.Generic.List<string>)) return text.Split(',').ToList();
			throw new HostError("can't set a " + type.Name + " from text");
		}

		/// <summary>What a user would see of an object, or one member's value.</summary>
		void Show(string[] a)
		{
			// The last two words are TYPE and FIELD and the rest is NAME. For a single word,
			// Math.Max makes type and field that same word and name "".
			string name = string.Join(" ", a.Take(a.Length - 2)), type = a[Math.Max(a.Length - 2, 0)], field = a[a.Length - 1];
			// A member is shown only for three or more words whose name and type resolve.
			// Otherwise the whole argument line is taken as an object name, so "show Main Button"
			// prints the object "Main Button".
			Component shown = a.Length >= 3 ? Named(name, type) : null;
			if (shown != null)
			{
				output.WriteLine(name + "." + type + "." + field + " = " + Format(Member(shown, field)));
				return;
			}
			GameObject go = Find(string.Join(" ", a));
			Transform t = go.transform;
			output.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " position " + t.position + " rotation " + t.rotation + " scale " + t.localScale);
			// Components that Describe returns null for are left out.
			foreach (Component c in go.GetComponents(typeof(Component)))
			{
				string s = Describe(c);
				if (s != null) output.WriteLine("  " + s);
			}
		}

		/// <summary>The component of that type on the object of that name, or null if there is none.</summary>
		Component Named(string name, string type)
		{
			// Turns Find's failure into null so Set and Show can try another split of the words.
			try { return ComponentOrNull(Find(name), type); } catch (HostError) { return null; }
		}

		static object Member(object target, string name)
		{
			MemberInfo m = MemberOf(target, name);
			return m is FieldInfo ? ((FieldInfo)m).GetValue(target) : ((PropertyInfo)m).GetValue(target);
		}

		/// <summary>The field of that name, public or not, else the property.</summary>
		static MemberInfo MemberOf(object target, string name)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			// Instance members of any visibility, the field first and the property only when no
			// field has that name; static members are not found.
			MemberInfo m = (MemberInfo)target.GetType().GetField(name, all) ?? target.GetType().GetProperty(name, all);
			if (m == null) throw new HostError(target.GetType().Name + " has no field " + name);
			return m;
		}

		static string Format(object v)
		{
			// Strings are tested before IEnumerable, since a string is enumerable and would
			// otherwise print as a list of characters.
			if (v is string) return "\"" + v + "\"";
			if (v is UnityEngine.Object) return ((UnityEngine.Object)v) == null ? "null" : ((UnityEngine.Object)v).name;
			// Elements are formatted by this same method, so a list of strings prints as ["a",
			// "b"].
			if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Format)) + "]";
			// Up to three decimals with trailing zeros dropped: 0.5 gives "0.5", 1 gives "1",
			// 0.12345 gives "0.123".
			if (v is float) return ((float)v).ToString("0.###", Inv);
			return v == null ? "null" : Convert.ToString(v, Inv);
		}

		static string Describe(Component c)
		{
			// The first matching test wins, so the specific component types come before the
			// general UIWidget and Behaviour cases.
			if (c is Renderer)
			{
				var r = (Renderer)c;
				Material m = r.sharedMaterial;
				return "Renderer " + (r.enabled ? "on" : "off") + (m == null ? "" : " material " + m.name + " shader " + (m.shader == null ? "none" : m.shader.name)
					+ " texture " + (m.mainTexture == null ? "none" : m.mainTexture.name) + " color " + m.color);
			}
			if (c is Collider) return "Collider " + (((Collider)c).enabled ? "on" : "off");
			if (c is UILabel) return "UILabel \"" + ((UILabel)c).text + "\"";
			if (c is UICheckbox) return "UICheckbox " + (((UICheckbox)c).isChecked ? "checked" : "unchecked");
			if (c is UIPopupList) return "UIPopupList selection \"" + ((UIPopupList)c).selection + "\" items [" + string.Join(", ", ((UIPopupList)c).items) + "]";
			if (c is UISlider) return "UISlider " + ((UISlider)c).sliderValue.ToString("0.###", Inv);
			if (c is UITexture) return "UITexture " + (((UITexture)c).mainTexture == null ? "none" : ((UITexture)c).mainTexture.name);
			if (c is UIWidget) return c.GetType().Name + " color " + ((UIWidget)c).color;
			if (c is Behaviour) return c.GetType().Name + (((Behaviour)c).enabled ? " enabled" : " disabled");
			return null;
		}
	}
}
