// Stand-in for the Unity engine's runtime services: Application, Time, Input, Screen, Debug,
// Resources (blank placeholder art) and PlayerPrefs (kept in a plain file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel { get; internal set; }
		// Loads a scene of the build list at the end of the frame.
		public static void LoadLevel (int index) { Engine.RequestLoad(index); }
		public static void LoadLevel (string name) {
			int index = Engine.SceneIndex(name);
			if (index < 0) Debug.LogError("Level '" + name + "' is not in the build list");
			else Engine.RequestLoad(index);
		}
		/// <summary>
		/// Only logs the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log("OpenURL " + url); }
		public static void Quit () {
			Debug.Log("Application.Quit");
			Engine.Quitted = true;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.time; } }
		public static float timeScale = 1;
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains(key); }
		public static float GetAxis (string axisName) {
			float value;
			return Engine.axes.TryGetValue(axisName, out value) ? value : 0;
		}
		public static bool GetButton (string buttonName) { return Engine.buttons.Contains(buttonName); }
		/// <summary>
		/// Only button 0 can ever report a press here, while Unity reports presses of any mouse
		/// button.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && Engine.mouseDown; }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static bool showCursor = true, lockCursor;
	}

	public static class Debug {
		public static void Log (object message) { Engine.Output("" + message); }
		public static void LogError (object message) { Engine.Output("Error: " + message); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) {}
	}

	public static class Resources {
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();
		// The art is not here: each path gives a blank texture named after it.
		public static Object Load (string path) {
			Texture2D texture;
			if (!loaded.TryGetValue(path, out texture)) loaded[path] = texture = new Texture2D { name = path };
			return texture;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values;
		// The file named by UNITY_PLAYERPREFS, else PlayerPrefs.txt in the working folder.
		static string FilePath {
			get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt"; }
		}
		static Dictionary<string, int> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(FilePath)) {
					foreach (string line in File.ReadAllLines(FilePath)) {
						int at = line.LastIndexOf('=');
						if (at > 0) values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
					}
				}
				return values;
			}
		}
		public static int GetInt (string key, int defaultValue) {
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value) { Values[key] = value; }
		public static void DeleteAll () { Values.Clear(); }
		public static void Save () { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public enum KeyCode { None, Escape, I, K, R, X }
}
