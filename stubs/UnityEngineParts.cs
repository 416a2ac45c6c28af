// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): values,
// plain components, time, input, screen, camera, stored settings, scene loading and resources,
// with only the members that the game's scripts, the stand-ins, the example and the tests call.
// Nothing is drawn or heard: renderers, images, sounds and animations keep the state a player would
// see or hear, for the host to read.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

		public static Vector3 ClampMagnitude(Vector3 vector, float maxLength) {
			float length = vector.magnitude;
			return length > maxLength ? vector * (maxLength / length) : vector;
		}

		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public struct Bounds {
		public Vector3 size;
	}

	public struct Ray {
		public Vector3 origin;
	}

	public enum KeyCode { R, Escape }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public static class Mathf {
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>The host presses and releases keys and moves the mouse.</summary>
	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; set; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		public static void Press(KeyCode key) {
			if (held.Add(key)) down.Add(key);
		}

		public static void Release(KeyCode key) { held.Remove(key); }
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public static class Debug {
		public static void Log(object message) { Engine.Print(Convert.ToString(message)); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary for as long as the process runs, unlike Unity, which
		/// keeps them on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.Load(name); }
		public static void LoadLevel(int index) { Engine.Load(Engine.buildScenes[index]); }
		/// <summary>
		/// Only prints the address, unlike Unity, which opens it; Quit likewise only prints and
		/// leaves the program running.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
		public static void Quit() { Engine.Print("Quit"); }
	}

	/// <summary>
	/// Finds the project's files under the Resources folder copied beside the build, and gives a
	/// blank asset of the asked type named by the path.
	/// </summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object { return (T)Find(path, typeof(T)); }

		public static Object Load(string path) { return Find(path, null); }

		static Object Find(string path, Type type) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder)) return null;
			foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*")) {
				if (type == null) type = Path.GetExtension(file) == ".ttf" ? typeof(Font) : typeof(Sprite);
				Object asset = (Object)Activator.CreateInstance(type);
				asset.name = path;
				return asset;
			}
			return null;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public sealed class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class MeshRenderer : Renderer {
		public Material material;
	}

	/// <summary>Missing art: a blank sprite whose size the host gives.</summary>
	public sealed class Sprite : Object {
		public Bounds bounds;
	}

	public sealed class Font : Object { }
	public sealed class Material : Object { }

	public sealed class TextMesh : Component {
		public string text;
		public int fontSize;
		public Color color = Color.white;
		public FontStyle fontStyle;
		public Font font;
	}

	public class Collider2D : Behaviour { }
	public sealed class BoxCollider2D : Collider2D { }

	public sealed class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, unlike Unity, where it turns false once a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public sealed class AnimationState {
		public string name { get; internal set; }
	}

	/// <summary>The host adds the named clips; the last one played is the one playing.</summary>
	public sealed class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		string playing;

		public void AddClip(string name) { clips[name] = new AnimationState { name = name }; }

		public AnimationState this[string name] {
			get { return clips.TryGetValue(name, out AnimationState state) ? state : null; }
		}

		public bool Play(string animation) {
			if (!clips.ContainsKey(animation)) return false;
			playing = animation;
			return true;
		}

		/// <summary>
		/// Stays true for the last clip played until another one plays, unlike Unity, where it
		/// turns false when the clip ends.
		/// </summary>
		public bool IsPlaying(string name) { return playing == name; }
	}

	/// <summary>
	/// An orthographic camera: the viewport spans 2·size·(width/height) by 2·size around the
	/// camera, and z is the distance in front of it.
	/// </summary>
	public sealed class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (Component c in Engine.components) {
					if (c is Camera camera && camera.tag == "MainCamera" && camera.gameObject.activeInHierarchy) return camera;
				}
				return null;
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 position) {
			float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
			Vector3 centre = transform.position;
			// The camera's rotation is ignored, unlike Unity, which turns the offset by it.
			return new Vector3(centre.x + (position.x - 0.5f) * width, centre.y + (position.y - 0.5f) * height, centre.z + position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		// The ray starts on the near plane, 0.3 in front of the camera as in Unity's default.
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0.3f)) };
		}
	}
}

namespace UnityEngine.UI {
	public sealed class Button : Behaviour {
		public bool interactable = true;
	}

	/// <summary>A UI image; shownAlpha is the alpha that CrossFadeAlpha moves, as drawn.</summary>
	public sealed class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
		public float shownAlpha { get; private set; } = 1;
		float fadeFrom, fadeTo = 1, fadeTime;
		double fadeStart;
		bool unscaled;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) {
			fadeFrom = shownAlpha;
			fadeTo = alpha;
			fadeTime = duration;
			unscaled = ignoreTimeScale;
			fadeStart = unscaled ? Engine.unscaledNow : Engine.now;
			if (duration <= 0) shownAlpha = alpha;
		}

		internal override void Tick() {
			if (shownAlpha == fadeTo) return;
			double elapsed = (unscaled ? Engine.unscaledNow : Engine.now) - fadeStart + Engine.Slack;
			float t = Mathf.Clamp01((float)(elapsed / fadeTime));
			shownAlpha = t >= 1 ? fadeTo : fadeFrom + (fadeTo - fadeFrom) * t;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) { Engine.Load(sceneName); }
	}
}
