// Stand-in for the Unity engine (UnityEngine), which is not on these machines and is not rebuilt:
// only the types and members that the scripts of src/ call, doing the plain work that lets them
// run. The scene is not written: GameObject.Find makes a blank object of blank placeholder art.
// The screen is 1280x800; sounds play nothing; no object has a collider. PlayerLoop.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return o != null;
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		public GUITexture guiTexture = new GUITexture();
		public AudioSource audio = new AudioSource();
		public bool activeInHierarchy = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = guiTexture.gameObject = audio.gameObject = this;
			PlayerLoop.objects.Add(this);
		}

		// the scene's object of that name, or a blank one where the scene would hold it
		public static GameObject Find(string name)
		{
			foreach (GameObject o in PlayerLoop.objects)
			{
				if (o.name == name)
					return o;
			}
			return new GameObject(name);
		}

		public void SetActive(bool value)
		{
			activeInHierarchy = value;
		}

		public MonoBehaviour AddComponent(Type componentType)
		{
			MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(componentType);
			script.gameObject = this;
			PlayerLoop.scripts.Add(script);
			return script;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public GUITexture guiTexture
		{
			get { return gameObject.guiTexture; }
		}

		public AudioSource audio
		{
			get { return gameObject.audio; }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class GUITexture : Component
	{
		public Texture texture = new Texture2D();
		public Rect pixelInset = new Rect(0, 0, 128, 64);
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// position x,y times the screen size, plus pixelInset (origin at the bottom left)
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object
	{
	}

	// blank placeholder art
	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Call(methodName));
		}

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.Later(time, delegate { Call(methodName); });
		}

		// the engine's call of a script's own method (Start, Update, OnGUI ...), where it has one
		internal object Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 up = new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01(t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// the scripts look with Vector3.up: a turn about y, then a tilt about x, no roll
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				(float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n == 0 ? identity : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white = new Color(1, 1, 1, 1);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	// a scale, the only matrix that the scripts set
	public struct Matrix4x4
	{
		public float m00, m11, m22;
		public static Matrix4x4 identity = Scale(new Vector3(1, 1, 1));

		public static Matrix4x4 Scale(Vector3 v)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = v.x;
			m.m11 = v.y;
			m.m22 = v.z;
			return m;
		}

		public Vector3 MultiplyPoint3x4(Vector3 v)
		{
			return new Vector3(m00 * v.x, m11 * v.y, m22 * v.z);
		}
	}

	public enum FontStyle
	{
		Normal,
		Bold
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	// draws nothing: records the text and rect (through GUI.matrix) of what OnGUI draws
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text)
		{
			Draw(position, text, false);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw(position, text, false);
		}

		// true for a tap inside it (GUI rects have their origin at the top left)
		public static bool Button(Rect position, string text)
		{
			Rect drawn = Draw(position, text, true);
			return Input.GetMouseButtonDown(0) && drawn.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		static Rect Draw(Rect position, string text, bool button)
		{
			Vector3 corner = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
			Vector3 size = matrix.MultiplyPoint3x4(new Vector3(position.width, position.height, 0));
			Rect drawn = new Rect(corner.x, corner.y, size.x, size.y);
			PlayerLoop.drawn.Add((text, drawn, button));
			return drawn;
		}
	}

	public enum KeyCode
	{
		UpArrow,
		DownArrow
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// a tap presses and releases mouse button 0 for one frame; a held key is down for one frame
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled;
		public static int touchCount;
		public static Touch[] touches = new Touch[0];
		internal static bool tapped;
		internal static KeyCode? held;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && tapped;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && tapped;
		}

		public static bool GetKey(KeyCode key)
		{
			return held == key;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	// kept as a device keeps them: Save writes them to a file in the working folder, read back at first use
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static SortedDictionary<string, string> prefs;

		static SortedDictionary<string, string> Prefs()
		{
			if (prefs == null)
			{
				prefs = new SortedDictionary<string, string>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
						prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
			}
			return prefs;
		}

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Prefs()[key] = value.ToString();
		}

		public static string GetString(string key)
		{
			string value;
			return Prefs().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Prefs()[key] = value;
		}

		public static void DeleteAll()
		{
			prefs = new SortedDictionary<string, string>();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pref in Prefs())
				lines.Add(pref.Key + "=" + pref.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool isLoadingLevel;

		public static void LoadLevel(string name)
		{
			Console.WriteLine("Application.LoadLevel: " + name);
			loadedLevelName = name;
			isLoadingLevel = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL: " + url);
		}
	}

	// the clock advances by a fixed step a frame
	public static class Time
	{
		public static float time;
		public static float deltaTime = 1 / 64f;
		public static float timeScale = 1;
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
	}

	public class Camera : Component
	{
		public static Camera main = new Camera();

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray();
		}
	}

	public static class Physics
	{
		// no object has a collider
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}

		public static float Clamp01(float value)
		{
			return Math.Max(0, Math.Min(1, value));
		}
	}
}
