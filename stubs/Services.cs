// Stand-in for Unity's static services (Time, Input, Camera, PlayerPrefs, Application ...): what src/ calls, plus the host-side calls that say what is pressed and read what was asked for.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Debug
	{
		public static List<string> logged = new List<string>();
		/// <summary>
		/// Messages are only kept in logged; Unity writes them to the console.
		/// </summary>
		public static void Log(object message) => logged.Add(message?.ToString());
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) => loaded[path] = asset;
		public static Object Load(string path) => loaded.TryGetValue(path, out var asset) ? asset : null;
	}

	public static class Input
	{
		static bool down, held, up;
		static HashSet<string> keys = new HashSet<string>();
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(string name) => keys.Contains(name);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLower());

		public static void PressMouse(Vector3 position)
		{
			mousePosition = position;
			down = held = true;
		}

		public static void DragMouse(Vector3 position) => mousePosition = position;

		public static void ReleaseMouse()
		{
			up = held;
			held = false;
		}

		public static void PressKey(string name) => keys.Add(name);

		internal static void EndFrame()
		{
			down = up = false;
			keys.Clear();
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		float? fixedAspect;

		public static Camera main => Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public float aspect
		{
			get => fixedAspect ?? (float)Screen.width / Screen.height;
			set => fixedAspect = value;
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) => new Vector3(
			transform.position.x + (s.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
			transform.position.y + (s.y / Screen.height - 0.5f) * 2 * orthographicSize, s.z);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for this process only and Save does nothing; Unity keeps them on
		/// disk across runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void Save() { }
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static int loadedLevel, levelLoads;
		public static string loadedLevelName, openedURL;
		public static bool quitRequested;
		/// <summary>
		/// Only records the request; unlike Unity, no scene loads and the current objects remain.
		/// </summary>
		public static void LoadLevel(int index) { loadedLevel = index; levelLoads++; }
		public static void LoadLevel(string name) { loadedLevelName = name; levelLoads++; }
		public static void LoadLevelAsync(int index) => LoadLevel(index);
		public static void OpenURL(string url) => openedURL = url;
		public static void Quit() => quitRequested = true;

		internal static void Reset()
		{
			loadedLevel = levelLoads = 0;
			loadedLevelName = openedURL = null;
			quitRequested = false;
		}
	}
}
