// Stand-in for Unity's static services: Time, PlayerPrefs (in memory), Debug (to standard error),
// Input (set by the host for a frame), Application, Resources, Physics (no simulation), GUILayout,
// and UnityEngine.SceneManagement.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = Host.FrameTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		public static IEnumerable<KeyValuePair<string, object>> All => values;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log("Log", message);
		public static void LogWarning(object message) => Host.Log("Warning", message);
		public static void LogError(object message) => Host.Log("Error", message);
	}

	public enum KeyCode { None, Space, Escape, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>
		/// A key counts as pressed only in the frame the host pressed it through PressKey; Unity
		/// reads the real keyboard.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Mouse, touch and axis input are fixed here: no buttons are down, the position is zero,
		/// every axis reads 0 and there are no touches, whatever the device does.
		/// </summary>
		public static bool GetMouseButton(int button) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
		public static Vector3 mousePosition => Vector3.zero;
		public static float GetAxis(string axisName) => 0;
		public static int touchCount => 0;
		public static Touch[] touches => new Touch[0];
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Application
	{
		public static int loadedLevel => Host.SceneNames.IndexOf(Host.ActiveScene);
		public static void LoadLevel(string name) => Host.RequestLoad(name);
		public static void LoadLevel(int index) => Host.RequestLoad(Host.SceneNames[index]);
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Resources
	{
		public static Object Load(string path) => Host.LoadResource(path);
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	/// <summary>No physics simulation: rays hit nothing.</summary>
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default; return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { hit = default; return false; }
	}

	public static class GUILayout
	{
		public static void Space(float pixels) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
		public static AsyncOperation LoadSceneAsync(string sceneName) => Host.LoadAsync(sceneName);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
