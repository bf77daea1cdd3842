using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandIn;

namespace Host
{
	/// <summary>
	/// Carries out a player's commands, one a line: it feeds the input frame by frame, at 60 frames a
	/// second of game time, and reads the scene back as the engine's inspector would.
	/// </summary>
	public class Player
	{
		const int SwipeFrames = 10;

		/// <summary>Carries out one command; a command it can't carry out prints one line saying why.</summary>
		public void Run(string line)
		{
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			string why = Do(w);
			Engine.Flush();
			if (why != null) Engine.Output.WriteLine(why);
		}

		string Do(string[] w)
		{
			string cmd = w[0].ToLowerInvariant();
			int n = w.Length;
			switch (cmd)
			{
				case "wait" when n == 2 && Number(w[1], out float s): Frames(s); return null;
				case "click" when n == 2: return Press(w[1], 0);
				case "hold" when n == 3 && Number(w[2], out float s): return Press(w[1], s);
				case "tap" when n == 2: return Tap(w[1]);
				case "swipe" when n == 2 && Number(w[1], out float dx): Swipe(dx); return null;
				case "key" when n == 2:
					if (!Enum.TryParse(w[1], true, out KeyCode key)) return "no such key: " + w[1];
					Engine.Key(key, true);
					Step();
					Engine.Key(key, false);
					Step();
					return null;
				case "axis" when n == 3 && Number(w[2], out float v): Engine.SetAxis(w[1], v); return null;
				case "inspect" when n == 2: return Inspect(w[1]);
				case "set" when n == 5: return Set(w[1], w[2], w[3], w[4]);
				case "prefs" when n == 1:
					foreach (var p in PlayerPrefs.All.OrderBy(p => p.Key, StringComparer.Ordinal)) Engine.Output.WriteLine(p.Key + " = " + p.Value);
					return null;
				case "wait": case "click": case "hold": case "tap": case "swipe": case "key": case "axis": case "inspect": case "set": case "prefs":
					return "usage: " + Usage(cmd);
				default: return "unknown command: " + w[0] + " (commands: wait, click, hold, tap, swipe, key, axis, inspect, set, prefs, quit)";
			}
		}

		static string Usage(string cmd) => cmd switch
		{
			"wait" => "wait SECONDS",
			"hold" => "hold NAME SECONDS",
			"swipe" => "swipe DX",
			"axis" => "axis NAME VALUE",
			"set" => "set NAME COMPONENT FIELD VALUE",
			"prefs" => "prefs",
			_ => cmd + " NAME",
		};

		static bool Number(string s, out float f) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);

		static void Step() { if (!Engine.QuitRequested) Engine.Step(); }

		static void Frames(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime)); i > 0 && !Engine.QuitRequested; i--) Engine.Step();
		}

		/// <summary>Touches the middle of GUI element NAME, holds it the given seconds, and lifts.</summary>
		string Press(string name, float seconds)
		{
			GameObject[] named = Engine.Objects.Where(g => g.name == name && g.GetComponent<GUITexture>() != null).ToArray();
			if (named.Length == 0) return "no GUI element named " + name;
			GUITexture t = named.Select(g => g.GetComponent<GUITexture>()).FirstOrDefault(x => x.gameObject.activeInHierarchy && x.enabled && OnScreen(x.GetScreenRect().center));
			if (t == null)
				return named.Any(g => g.activeInHierarchy && g.GetComponent<GUITexture>().enabled) ? name + " is off the screen" : name + " is not active";
			Touch(t.GetScreenRect().center, seconds);
			return null;
		}

		/// <summary>One finger down at a point, held the given seconds, then lifted: a frame each end.</summary>
		static void Touch(Vector2 at, float seconds)
		{
			Engine.Pointer(TouchPhase.Began, at);
			Step();
			for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--)
			{
				Engine.Pointer(TouchPhase.Stationary, at);
				Step();
			}
			Engine.Pointer(TouchPhase.Ended, at);
			Step();
		}

		static bool OnScreen(Vector2 p) => p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height;

		/// <summary>Presses and releases the mouse where the main camera sees object NAME.</summary>
		string Tap(string name)
		{
			GameObject g = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
			if (g == null) return "no active object named " + name;
			Camera cam = Camera.main;
			if (cam == null) return "no main camera in this scene";
			BoxCollider box = g.GetComponent<BoxCollider>();
			Vector3 p = cam.WorldToScreenPoint(box != null ? g.transform.TransformPoint(box.center) : g.transform.position);
			if (p.z <= 0 || !OnScreen(p)) return name + " is not in the camera's view";
			Touch(p, 0);
			return null;
		}

		/// <summary>One touch dragged dx pixels sideways across the lower part of the screen.</summary>
		static void Swipe(float dx)
		{
			var at = new Vector2(Screen.width / 2f - dx / 2, Screen.height * 0.3f);
			Engine.Pointer(TouchPhase.Began, at);
			Step();
			for (int i = 0; i < SwipeFrames; i++)
			{
				at.x += dx / SwipeFrames;
				Engine.Pointer(TouchPhase.Moved, at);
				Step();
			}
			Engine.Pointer(TouchPhase.Ended, at);
			Step();
		}

		/// <summary>The active object of that name, else an inactive one, as the hierarchy lists them.</summary>
		internal static GameObject Named(string name) =>
			Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(o => o.name == name);

		/// <summary>The fields the inspector shows: public ones it doesn't hide, serialized private ones, and the engine's own values.</summary>
		static FieldInfo[] Shown(Type type) =>
			type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(f => f.IsPublic ? !f.IsDefined(typeof(HideInInspector)) : f.IsDefined(typeof(SerializeField))).ToArray();

		static string Show(object v)
		{
			if (v is UnityEngine.Object o) return o ? o.name : "None";
			if (v == null) return "None";
			if (v is string s) return "\"" + s + "\"";
			if (v is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
			if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]";
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		string Inspect(string name)
		{
			GameObject g = Named(name);
			if (g == null) return "no object named " + name;
			TextOut(g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", tag " + g.tag + ", position " + g.transform.position
				+ ", rotation " + g.transform.eulerAngles);
			foreach (Component c in g.GetComponents(typeof(Component)))
			{
				if (c is Transform) continue;
				TextOut("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""));
				foreach (FieldInfo f in Shown(c.GetType())) TextOut("    " + f.Name + " = " + Show(f.GetValue(c)));
				if (c.GetType().Assembly == typeof(GameObject).Assembly)
					foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						if (p.GetIndexParameters().Length == 0) TextOut("    " + p.Name + " = " + Show(p.GetValue(c)));
			}
			return null;
		}

		static void TextOut(string s) => Engine.Output.WriteLine(s);

		/// <summary>Changes one inspector field during play; "GameObject active" switches the object on or off.</summary>
		string Set(string name, string component, string field, string value)
		{
			GameObject g = Named(name);
			if (g == null) return "no object named " + name;
			if (component == "GameObject" && field == "active" && bool.TryParse(value, out bool on)) { g.SetActive(on); return null; }
			Component c = g.GetComponents(typeof(Component)).FirstOrDefault(x => x.GetType().Name == component);
			if (c == null) return name + " has no " + component;
			FieldInfo f = Shown(c.GetType()).FirstOrDefault(x => x.Name == field);
			if (f == null) return component + " shows no field " + field;
			try
			{
				Type t = f.FieldType;
				object parsed = t.IsEnum ? Enum.Parse(t, value, true)
					: t == typeof(Vector3) ? Vector(value)
					: t.IsPrimitive || t == typeof(string) ? Convert.ChangeType(value, t, CultureInfo.InvariantCulture)
					: throw new FormatException("only numbers, words, enums and x,y,z vectors can be set");
				f.SetValue(c, parsed);
				return null;
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
			{
				return "can't set " + field + " to " + value + ": " + e.Message;
			}
		}

		static Vector3 Vector(string s)
		{
			float[] p = s.Trim('(', ')').Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
			if (p.Length != 3) throw new FormatException("a vector is x,y,z");
			return new Vector3(p[0], p[1], p[2]);
		}
	}
}
