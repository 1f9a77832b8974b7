// Stand-in of the Unity engine: the components, clock, input, application, resources, settings and the
// social platform that the scripts call. Nothing is drawn or heard: each keeps its state.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public sealed class Camera : Component {
		public float orthographicSize = 5f;

		/// <summary>The live active camera tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (var go in Player.Live()) {
					var camera = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && camera != null) return camera;
				}
				return null;
			}
		}
	}

	public sealed class Light : Component {
		public float intensity = 1f;
		public bool enabled = true;
	}

	public sealed class Material {
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		Material shared;
		public Material material { get { return shared ?? (shared = new Material()); } }
	}

	public sealed class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public sealed class TextMesh : Component {
		public string text = "";
		public Color color = new Color(1, 1, 1);
	}

	public sealed class Sprite : Object {
		internal Sprite(string name) { this.name = name; }
	}

	public sealed class AudioClip : Object {
		internal AudioClip(string name) { this.name = name; }
	}

	public sealed class ParticleSystem : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;
		/// <summary>The last clip PlayOneShot played.</summary>
		public AudioClip oneShot;

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShot = clip; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Time {
		internal static double now;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time { get { return (float)now; } }
	}

	public static class Screen {
		/// <summary>
		/// The screen starts at 1080 by 1920 here rather than the device's size, as in Unity.
		/// </summary>
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
	}

	public enum KeyCode { Backspace = 8, Escape = 27 }

	public static class Input {
		public static Vector3 mousePosition { get { return Player.mouse; } }
		public static bool GetKeyDown(KeyCode key) { return Player.keys.Contains(key); }
		/// <summary>
		/// Only button 0 is ever reported as held, pressed or released here; Unity also reports
		/// buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Player.held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Player.pressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Player.released; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Player.nextScene = name; }
		/// <summary>
		/// Quit only sets Player.quit, which Program checks after each command, whereas Unity ends
		/// the application.
		/// </summary>
		public static void Quit() { Player.quit = true; }
		/// <summary>
		/// The address is only printed here, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Assets in the Resources folder beside the program: audio files are clips, images are sprites.</summary>
	public static class Resources {
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) {
			// Assets are read from a Resources folder of loose files beside the program, matched
			// by file name with any extension, not from built assets as in Unity.
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir)) return null;
			foreach (var file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*")) {
				var asset = Asset(file);
				if (asset != null) return asset;
			}
			return null;
		}

		public static T[] LoadAll<T>(string path) where T : Object {
			var found = new List<T>();
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (Directory.Exists(dir)) {
				foreach (var file in Directory.GetFiles(dir)) {
					if (Asset(file) is T asset) found.Add(asset);
				}
			}
			found.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
			return found.ToArray();
		}

		static Object Asset(string file) {
			if (loaded.TryGetValue(file, out var asset)) return asset;
			var name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant()) {
				case ".wav": case ".ogg": case ".mp3": asset = new AudioClip(name); break;
				case ".png": case ".jpg": asset = new Sprite(name); break;
				default: return null;
			}
			return loaded[file] = asset;
		}
	}

	/// <summary>Kept in a file, one "key=value" a line, written on every change so that it lasts between runs.</summary>
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, string> values;

		internal static void Open(string path) {
			file = path ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
			values = new Dictionary<string, string>();
			if (!File.Exists(file)) return;
			foreach (var line in File.ReadAllLines(file)) {
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		public static string GetString(string key, string defaultValue) {
			if (values == null) Open(null);
			return values.TryGetValue(key, out var v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) {
			if (values == null) Open(null);
			values[key] = value;
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	/// <summary>
	/// The sign-in service is not rebuilt: a local user signs in, what is reported during the run is kept,
	/// every call succeeds, and the views print what is kept.
	/// </summary>
	public static class Social {
		static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
		static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public static LocalUser localUser { get; } = new LocalUser();

		public static void ReportProgress(string achievementID, double percent, Action<bool> callback) {
			progress[achievementID] = percent;
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (!scores.ContainsKey(board)) scores[board] = new List<long>();
			scores[board].Add(score);
			callback(true);
		}

		public static void ShowAchievementsUI() {
			Console.WriteLine("Achievements: " + progress.Count);
			foreach (var pair in progress) Console.WriteLine("  " + pair.Key + " " + pair.Value + "%");
		}

		public static void ShowLeaderboardUI() {
			Console.WriteLine("Leaderboards: " + scores.Count);
			foreach (var pair in scores) Console.WriteLine("  " + pair.Key + " " + string.Join(" ", pair.Value));
		}

		internal static void Reset() {
			scores.Clear();
			progress.Clear();
			localUser.authenticated = false;
		}
	}

	public sealed class LocalUser {
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			callback(true);
		}
	}
}
