// Stand-in for the Unity engine's services that the scripts call (UnityEngine): settings kept in
// memory, the frame clock, input, the platform, random numbers, the log and the screen. Input,
// platform and frame step are values the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class PlayerPrefs {

		/// <summary>
		/// Values live only in memory for the run, unlike Unity, which saves PlayerPrefs to disk
		/// across runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue (key, out object value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0) {
			return values.TryGetValue (key, out object value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void SetFloat (string key, float value) {
			values[key] = value;
		}

		public static void DeleteKey (string key) {
			values.Remove (key);
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Time {

		public static float unscaledDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	public enum RuntimePlatform {
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		WindowsEditor,
		Android,
		LinuxPlayer
	}

	public static class Application {

		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}

	public static class Input {

		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 acceleration;

		public static float GetAxis (string axisName) {
			axes.TryGetValue (axisName, out float value);
			return value;
		}
	}

	public static class Random {

		static System.Random generator = new System.Random ();

		public static void InitState (int seed) {
			generator = new System.Random (seed);
		}

		/// <summary>
		/// NextDouble stays below 1, so maxInclusive is never returned here, unlike Unity, whose
		/// float Range can return it.
		/// </summary>
		public static float Range (float minInclusive, float maxInclusive) {
			return minInclusive + (float)generator.NextDouble () * (maxInclusive - minInclusive);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogException (Exception exception) {
			Console.WriteLine (exception.GetType ().Name + ": " + exception.Message);
		}
	}

	public static class Screen {

		public static int sleepTimeout;
	}

	public static class SleepTimeout {

		public const int NeverSleep = -1;
	}
}
