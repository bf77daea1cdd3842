// Stand-in for Unity 4's runtime services: UnityEngine.Application (scenes by name and index, async
// loading, Quit), Time, Screen (1280 by 800), Input (keys, mouse, axes and touches as the host feeds
// them), PlayerPrefs (kept in memory for the run) and Debug.Log.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName => Engine.s_sceneName;
		public static int loadedLevel => Engine.s_sceneIndex;

		/// <summary>Replaces the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.RequestLoad(name);
		public static void LoadLevel(int index) => Engine.RequestLoad(Engine.SceneName(index));

		/// <summary>Loads over a few frames; progress holds at 0.9 until allowSceneActivation is true.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation { m_scene = name };
			if (Engine.SceneIndex(name) < 0) Engine.RequestLoad(name);
			else Engine.s_async = op;
			return op;
		}

		public static float GetStreamProgressForLevel(string name) => Engine.SceneIndex(name) >= 0 ? 1 : 0;

		public static void Quit() => Engine.QuitRequested = true;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string m_scene;
		internal float m_progress;
		internal bool m_done;
		public bool allowSceneActivation = true;
		public float progress => m_progress;
		public bool isDone => m_done;
	}

	public static class Time
	{
		public static float deltaTime => Engine.s_delta;
		public static float unscaledDeltaTime => Engine.s_unscaledDelta;
		public static float time => (float)Engine.s_time;
		public static float timeScale { get => Engine.s_timeScale; set => Engine.s_timeScale = value; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed, unlike Unity, which reports the actual window or display.
		/// </summary>
		public static int width => 1280;
		public static int height => 800;
	}

	public enum KeyCode { None = 0, Escape = 27, A = 97 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.s_keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => Engine.s_keysUp.Contains(key);
		/// <summary>
		/// Only the left button (0) is tracked, so other buttons always read false, unlike in
		/// Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && Engine.s_mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.s_mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.s_mouseUp;
		public static Vector3 mousePosition => Engine.s_mousePosition;
		public static Touch[] touches => (Touch[])Engine.s_touches.Clone();

		/// <summary>A held axis; "Mouse X" is the mouse's sideways movement this frame.</summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X") return Engine.s_mouseDelta.x * 0.1f;
			return Engine.s_axes.TryGetValue(axisName, out float v) ? v : 0;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// There is no GetFloat, SetFloat or DeleteKey here, unlike Unity's PlayerPrefs.
		/// </summary>
		internal static Dictionary<string, object> s_prefs = new Dictionary<string, object>();

		public static IEnumerable<KeyValuePair<string, object>> All => s_prefs;
		public static bool HasKey(string key) => s_prefs.ContainsKey(key);
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => s_prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => s_prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => s_prefs[key] = value;
		public static void SetString(string key, string value) => s_prefs[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message == null ? "Null" : message.ToString());
	}
}
