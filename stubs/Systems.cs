// Stand-in for the Unity engine, which can't run here: time, screen, input, saved settings and
// level loading. The example host sets the input and switches the levels asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		// Each frame the host advances time and deltaTime by 0.02 x timeScale.
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public enum KeyCode { Escape, C, M, N, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Stationary }

	public struct Touch {
		// Screen pixels, origin bottom-left.
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		// Stand-in only: this frame's keys and touches, and the held axes, as the host sets them.
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly List<Touch> frameTouches = new List<Touch>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static int touchCount { get { return frameTouches.Count; } }
		public static Touch[] touches { get { return frameTouches.ToArray(); } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
	}

	// Kept in memory: an int or a string per key, keys case-sensitive.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static int GetInt(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static string loadedLevelName;
		// Set by a load until the host has switched to the level asked for, after the frame.
		public static bool isLoadingLevel;

		public static void LoadLevel(int index) {
			loadedLevel = index;
			LoadLevel(index.ToString());
		}

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			isLoadingLevel = true;
		}

		public static void LoadLevelAsync(string levelName) { LoadLevel(levelName); }

		public static void OpenURL(string url) { Console.WriteLine("open url " + url); }
	}
}
