// Stand-in for the Unity 4 player loop, the part of the engine the host program drives: it loads the
// scenes the host registers, sends the scripts their messages (found by name, private ones too) in
// the engine's order, runs Invoke and coroutines, and takes the player's input frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
	public static class Engine
	{
		/// <summary>
		/// Every Step advances the clock by this fixed sixtieth of a second, times the time scale
		/// for the scaled delta, however much real time passes. Unity instead measures each frame's
		/// length from the real clock.
		/// </summary>
		public const float FrameTime = 1f / 60f;

		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_scripts = new List<MonoBehaviour>();
		internal static List<UnityEngine.Object> s_toDestroy = new List<UnityEngine.Object>();
		static List<KeyValuePair<string, Action>> s_scenes = new List<KeyValuePair<string, Action>>();
		static Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool s_loading;
		static string s_pendingScene;
		internal static AsyncOperation s_async;
		internal static string s_sceneName = "";
		internal static int s_sceneIndex = -1;

		internal static double s_time, s_unscaledTime;
		internal static float s_delta, s_unscaledDelta, s_timeScale = 1;
		internal static int s_frame;

		internal static HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>(), s_keysUp = new HashSet<KeyCode>();
		internal static bool s_mouseHeld, s_mouseDown, s_mouseUp;
		internal static Vector3 s_mousePosition, s_mouseDelta;
		internal static Touch[] s_touches = new Touch[0];
		internal static Dictionary<string, float> s_axes = new Dictionary<string, float>();

		/// <summary>Where logged lines go; every line is also kept in Logged.</summary>
		public static TextWriter Output = Console.Out;
		public static List<string> Logged = new List<string>();
		static string s_lastLine;
		static int s_repeats;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		public static IEnumerable<GameObject> Objects => s_objects.ToArray();

		public static void RegisterScene(string name, Action build) => s_scenes.Add(new KeyValuePair<string, Action>(name, build));

		/// <summary>Marks an object as an asset, such as a prefab: out of the scene, only copied by Instantiate.</summary>
		public static GameObject Asset(GameObject go) { go.m_asset = true; return go; }

		// ---------------------------------------------------------------- input, set by the host

		public static void Key(KeyCode key, bool down) => (down ? s_keysDown : s_keysUp).Add(key);
		public static void SetAxis(string name, float value) => s_axes[name] = value;

		/// <summary>One finger for this frame, seen as a touch and, as on a phone, as the mouse too.</summary>
		public static void Pointer(TouchPhase phase, Vector2 position)
		{
			Vector2 delta = phase == TouchPhase.Began ? new Vector2(0, 0) : position - (Vector2)s_mousePosition;
			s_mouseDelta = delta;
			s_mousePosition = position;
			if (phase == TouchPhase.Began) s_mouseDown = s_mouseHeld = true;
			if (phase == TouchPhase.Ended) { s_mouseUp = true; s_mouseHeld = false; }
			s_touches = new[] { new Touch { phase = phase, position = position, deltaPosition = delta } };
		}

		// ---------------------------------------------------------------- scenes

		internal static int SceneIndex(string name) => s_scenes.FindIndex(s => s.Key == name);

		internal static void RequestLoad(string name)
		{
			if (SceneIndex(name) < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else s_pendingScene = name;
		}

		internal static string SceneName(int index) => index >= 0 && index < s_scenes.Count ? s_scenes[index].Key : null;

		/// <summary>Replaces the scene now: the old one's scripts get OnDisable, the new one is built, then awakened.</summary>
		public static void LoadLevel(string name)
		{
			int index = SceneIndex(name);
			foreach (MonoBehaviour m in s_scripts.ToArray()) Deactivate(m);
			foreach (GameObject g in s_objects) { g.m_destroyed = true; foreach (Component c in g.m_components) c.m_destroyed = true; }
			s_objects.Clear();
			s_scripts.Clear();
			s_toDestroy.Clear();
			s_async = null;
			Physics.s_pairs.Clear();
			s_sceneName = name;
			s_sceneIndex = index;
			s_loading = true;
			try { s_scenes[index].Value(); }
			finally { s_loading = false; }
			foreach (MonoBehaviour m in s_scripts.ToArray()) RefreshScript(m);
		}

		// ---------------------------------------------------------------- objects

		internal static void Register(GameObject go) => s_objects.Add(go);

		internal static void Added(Behaviour b)
		{
			if (!(b is MonoBehaviour m)) return;
			s_scripts.Add(m);
			if (!s_loading) RefreshScript(m);
		}

		/// <summary>Sends Awake, OnEnable and OnDisable to the scripts of an object and its children as their state has changed.</summary>
		internal static void Refresh(GameObject go)
		{
			if (s_loading) return;
			var scripts = new List<MonoBehaviour>();
			Collect(go, scripts);
			foreach (MonoBehaviour m in scripts) RefreshScript(m);
		}

		static void Collect(GameObject go, List<MonoBehaviour> scripts)
		{
			foreach (Component c in go.m_components) if (c is MonoBehaviour m) scripts.Add(m);
			foreach (Transform t in go.transform.m_children) Collect(t.gameObject, scripts);
		}

		static void RefreshScript(MonoBehaviour m)
		{
			if (m.m_destroyed) return;
			ScriptState s = m.m_state;
			if (m.gameObject.activeInHierarchy && !s.awoken) { s.awoken = true; Send(m, "Awake", null); }
			bool active = m.gameObject.activeInHierarchy;
			bool on = active && m.enabled && !m.m_destroyed;
			if (on && !s.onEnabled) { s.onEnabled = true; Send(m, "OnEnable", null); }
			else if (!on && s.onEnabled) { s.onEnabled = false; Send(m, "OnDisable", null); }
			if (!active) foreach (Coroutine c in s.coroutines) c.m_done = true;
		}

		static void Deactivate(MonoBehaviour m)
		{
			if (m.m_state.onEnabled) { m.m_state.onEnabled = false; Send(m, "OnDisable", null); }
			foreach (Coroutine c in m.m_state.coroutines) c.m_done = true;
			m.m_destroyed = true;
		}

		static void DestroyNow(UnityEngine.Object obj)
		{
			if (obj.m_destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform t in g.transform.m_children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in g.m_components) { if (c is MonoBehaviour m) Deactivate(m); c.m_destroyed = true; }
				g.transform.m_parent?.m_children.Remove(g.transform);
				s_objects.Remove(g);
				g.m_destroyed = true;
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour m) Deactivate(m);
				c.m_go.m_components.Remove(c);
				c.m_destroyed = true;
			}
		}

		internal static GameObject Clone(GameObject src, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
			bool loading = s_loading;
			s_loading = true;
			GameObject copy;
			try { copy = CloneTree(src, null, map); }
			finally { s_loading = loading; }
			copy.name = src.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (UnityEngine.Object o in map.Values)
				for (Type t = o.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is UnityEngine.Object v && map.TryGetValue(v, out UnityEngine.Object mapped)) f.SetValue(o, mapped);
			Refresh(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, m_activeSelf = src.m_activeSelf };
			map[src] = go;
			Transform t = go.transform, st = src.transform;
			map[st] = t;
			t.m_localPosition = st.m_localPosition;
			t.m_localRotation = st.m_localRotation;
			t.m_localScale = st.m_localScale;
			if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			foreach (Component c in src.m_components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.ShallowCopy();
				map[c] = copy;
				go.Attach(copy);
				if (copy is MonoBehaviour m) m.m_state = new ScriptState();
				if (copy is Behaviour b) Added(b);
			}
			foreach (Transform child in st.m_children) CloneTree(child.gameObject, t, map);
			return go;
		}

		// ---------------------------------------------------------------- messages

		static MethodInfo Find(Type type, string name, int args)
		{
			var key = (type, name, args);
			if (s_methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args) { found = mi; break; }
			return s_methods[key] = found;
		}

		/// <summary>Calls the script's method of that name, with the value if it takes one; false when it has none.</summary>
		internal static bool Send(MonoBehaviour m, string name, object value)
		{
			Call(m, name, value, out bool found);
			return found;
		}

		internal static object Call(MonoBehaviour m, string name, object value, out bool found)
		{
			MethodInfo mi = (value != null ? Find(m.GetType(), name, 1) : null) ?? Find(m.GetType(), name, 0);
			found = mi != null;
			if (mi == null) return null;
			try { return mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e, m.GetType().Name + "." + name); return null; }
		}

		static void LogException(Exception e, string where)
		{
			string at = e.StackTrace?.Split('\n')[0].Trim() ?? "";
			Log(e.GetType().Name + ": " + e.Message + " (in " + where + ") " + at);
		}

		// ---------------------------------------------------------------- invoke and coroutines

		internal static void AddInvoke(MonoBehaviour m, string method, float delay, float rate) =>
			m.m_state.invokes.Add(new Invocation { method = method, at = s_time + delay, rate = rate, frame = s_frame });

		internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!m.gameObject.activeInHierarchy)
			{
				Log("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_method = method };
			c.m_routines.Push(routine);
			m.m_state.coroutines.Add(c);
			Resume(c, m);
			return c;
		}

		static void Resume(Coroutine c, MonoBehaviour owner)
		{
			while (c.m_routines.Count > 0 && !c.m_done)
			{
				IEnumerator r = c.m_routines.Peek();
				bool more;
				try { more = r.MoveNext(); }
				catch (Exception e) { LogException(e, owner.GetType().Name + " coroutine"); c.m_done = true; return; }
				if (!more) { c.m_routines.Pop(); continue; }
				if (r.Current is IEnumerator nested) { c.m_routines.Push(nested); continue; }
				c.m_wait = r.Current;
				c.m_frame = s_frame;
				if (r.Current is WaitForSeconds w) c.m_until = s_time + w.m_seconds;
				return;
			}
			c.m_done = true;
		}

		static bool Ready(Coroutine c)
		{
			if (c.m_frame >= s_frame) return false;
			if (c.m_wait is WaitForSeconds) return s_time >= c.m_until - 1e-6;
			if (c.m_wait is AsyncOperation a) return a.isDone;
			if (c.m_wait is Coroutine other) return other.m_done;
			return true;
		}

		// ---------------------------------------------------------------- the frame

		/// <summary>One frame: Start, physics and triggers, Update, invokes, coroutines, then the end of the frame.</summary>
		public static void Step()
		{
			s_frame++;
			s_unscaledDelta = FrameTime;
			s_delta = FrameTime * s_timeScale;
			s_time += s_delta;
			s_unscaledTime += FrameTime;

			bool started;
			do
			{
				started = false;
				foreach (MonoBehaviour m in s_scripts.ToArray())
					if (!m.m_destroyed && m.m_state.onEnabled && !m.m_state.started)
					{
						m.m_state.started = started = true;
						Send(m, "Start", null);
					}
			} while (started);

			Physics.Step(s_delta);

			// After Update the loop goes straight on to invokes: no LateUpdate is sent, unlike
			// Unity, which follows Update with LateUpdate.
			foreach (MonoBehaviour m in s_scripts.ToArray())
				if (!m.m_destroyed && m.m_state.onEnabled && m.m_state.started) Send(m, "Update", null);

			foreach (MonoBehaviour m in s_scripts.ToArray())
				foreach (Invocation i in m.m_state.invokes.ToArray())
				{
					if (m.m_destroyed || i.frame >= s_frame || s_time < i.at - 1e-6 || !m.m_state.invokes.Contains(i)) continue;
					if (i.rate < 0) m.m_state.invokes.Remove(i);
					else i.at = Math.Max(i.at + i.rate, s_time);
					Send(m, i.method, null);
				}

			foreach (MonoBehaviour m in s_scripts.ToArray())
			{
				foreach (Coroutine c in m.m_state.coroutines.ToArray())
					if (!c.m_done && !m.m_destroyed && Ready(c)) Resume(c, m);
				m.m_state.coroutines.RemoveAll(c => c.m_done);
			}

			EndOfFrame();
		}

		static void EndOfFrame()
		{
			while (s_toDestroy.Count > 0)
			{
				UnityEngine.Object[] list = s_toDestroy.ToArray();
				s_toDestroy.Clear();
				foreach (UnityEngine.Object o in list) DestroyNow(o);
			}
			s_scripts.RemoveAll(m => m.m_destroyed);

			s_keysDown.Clear();
			s_keysUp.Clear();
			s_mouseDown = s_mouseUp = false;
			s_mouseDelta = Vector3.zero;
			s_touches = new Touch[0];

			if (s_async != null && s_pendingScene == null)
			{
				// Loading runs at a fixed pace here, 0.3 of progress per frame, up to 0.9. With
				// activation allowed, progress goes 0.3, 0.6, 0.9, and the new scene loads at the
				// end of the third frame after the request. Unity's progress instead follows the
				// real loading work.
				s_async.m_progress = Math.Min(0.9f, s_async.m_progress + 0.3f);
				if (s_async.m_progress >= 0.9f && s_async.allowSceneActivation)
				{
					s_async.m_progress = 1;
					s_async.m_done = true;
					s_pendingScene = s_async.m_scene;
				}
			}
			if (s_pendingScene != null)
			{
				string name = s_pendingScene;
				s_pendingScene = null;
				LoadLevel(name);
			}
		}

		// ---------------------------------------------------------------- the log

		internal static void Log(string line)
		{
			Logged.Add(line);
			if (line == s_lastLine) { s_repeats++; return; }
			Flush();
			s_lastLine = line;
			s_repeats = 1;
			Output.WriteLine(line);
		}

		/// <summary>Ends a run of repeated lines, printing how many times the last one came.</summary>
		public static void Flush()
		{
			if (s_repeats > 1) Output.WriteLine("  (the line above, " + s_repeats + " times in a row)");
			s_lastLine = null;
			s_repeats = 0;
			Output.Flush();
		}
	}
}
