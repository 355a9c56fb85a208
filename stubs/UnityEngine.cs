// Stand-in for the part of the Unity engine that the game calls. Unity can't be had here: nothing
// is drawn and no sound is played. The player program (player/) drives it as the engine would:
// it sets the screen, the frame time and the input, and runs the frames and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// A picture, known here only by its name.
	/// </summary>
	public class Sprite {
		public string name;
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Transform {
		public Vector3 position;
	}

	public class GameObject {
		static List<GameObject> objects = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string name;
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			objects.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name) {
			return objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		// For the player: a scene it loads starts without the objects of the one before.
		public static void ClearScene() {
			objects.Clear();
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component {
			return gameObject.GetComponents<T>();
		}
	}

	/// <summary>
	/// Coroutines run as in Unity: at once up to their first yield, then on each frame whose game
	/// time has used up the WaitForSeconds they yielded (a null yield waits one frame).
	/// </summary>
	public class MonoBehaviour : Component {
		class Routine {
			public IEnumerator body;
			public float wait;
		}
		List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator body) {
			Routine routine = new Routine { body = body };
			if(Resume(routine)) {
				routines.Add(routine);
			}
		}

		static bool Resume(Routine routine) {
			if(!routine.body.MoveNext()) {
				return false;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wait = wait == null ? 0 : wait.seconds;
			return true;
		}

		// For the player: runs one frame of this behaviour's coroutines, after Update.
		public void RunCoroutines() {
			foreach(Routine routine in routines.ToArray()) {
				routine.wait -= Time.deltaTime;
				if(routine.wait <= 0 && !Resume(routine)) {
					routines.Remove(routine);
				}
			}
		}

		public bool CoroutinesRunning {
			get { return routines.Count > 0; }
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Material material = new Material();
	}

	public class AudioSource : Component {
		// There is no sound device here: playing does nothing.
		public void Play() {
		}
	}

	// The player sets the screen, the frame time and each frame's input.
	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Input {
		public static bool mouseUp;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// The game's art is not in this project: a load gives a blank sprite named by its path, so
	/// each layer shows which picture the game chose.
	/// </summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Sprite, new() {
			return new T { name = path };
		}

		public static void UnloadUnusedAssets() {
		}
	}

	/// <summary>
	/// Kept in a plain file in the working directory, one key and value a line: read on first
	/// use and written by Save. Missing keys read 0 and "".
	/// </summary>
	public static class PlayerPrefs {
		const string fileName = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs() {
			if(prefs == null) {
				prefs = new Dictionary<string, string>();
				if(File.Exists(fileName)) {
					foreach(string line in File.ReadAllLines(fileName)) {
						string[] pair = line.Split('\t', 2);
						prefs[pair[0]] = pair[1];
					}
				}
			}
			return prefs;
		}

		public static string GetString(string key) {
			string value;
			return Prefs().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			Prefs()[key] = value;
		}

		public static int GetInt(string key) {
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			SetString(key, value.ToString());
		}

		public static void Save() {
			File.WriteAllLines(fileName, Prefs().Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static void DeleteAll() {
			prefs = new Dictionary<string, string>();
		}
	}
}
