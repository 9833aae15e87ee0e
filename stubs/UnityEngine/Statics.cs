/*
 * Stands in for the Unity engine: input, time, screen, stored preferences, scene loading and the
 * pointer ray. Input answers from the state the host sets for the frame in Engine.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static bool GetButtonDown(string buttonName) { return Engine.buttonsDown.Contains(buttonName); }
		public static bool GetButton(string buttonName) { return Engine.buttonsHeld.Contains(buttonName); }
		public static bool GetKey(string name) { return Engine.keys.Contains(name); }

		public static float GetAxis(string axisName)
		{
			float value;
			return Engine.axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }

		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }

		public static Vector3 mousePosition { get { return new Vector3(); } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static bool showCursor = true;
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> stored = new SortedDictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }

		public static void SetInt(string key, int value) { stored[key] = value; }
		public static void SetFloat(string key, float value) { stored[key] = value; }
		public static void SetString(string key, string value) { stored[key] = value; }

		// A key stored under another type reads as missing.
		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return stored.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}
	}

	public static class Application
	{
		// The scene is loaded after the frame.
		public static void LoadLevel(string name) { Engine.requestedScene = name; }
	}

	public static class Physics
	{
		// Hits the collider that the host put under the pointer, if that collider is enabled.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Collider pointed = Engine.pointed;
			if (pointed == null || !pointed.enabled || !Engine.InScene(pointed.gameObject)) return false;
			hitInfo.collider = pointed;
			return true;
		}
	}
}
