// Stand-in for the Unity engine's player loop (the host that loads a scene and calls the scripts),
// for the example and the tests to drive: a scene holds the scripts it is loaded with, each on an
// object named after its class; each frame calls Start once, then Update, FixedUpdate, the
// coroutines and Invokes that are due, and OnGUI; the clock then advances by Time.deltaTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		// what the last OnGUI pass drew
		public static List<(string text, Rect rect, bool button)> drawn = new List<(string, Rect, bool)>();
		static List<(int frame, float time, Action action)> timers = new List<(int, float, Action)>();
		static int frame;

		// ends the old scene (OnDisable), loads the new one and runs its first frame
		public static void LoadScene(string scene, params Type[] types)
		{
			foreach (MonoBehaviour script in scripts.ToArray())
				script.Call("OnDisable");
			objects.Clear();
			scripts.Clear();
			timers.Clear();
			Application.loadedLevelName = scene;
			Application.isLoadingLevel = false;
			foreach (Type type in types)
			{
				MonoBehaviour script = new GameObject(type.Name).AddComponent(type);
				// the public fields that the scene would fill get blank objects
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (field.FieldType == typeof(Texture2D))
						field.SetValue(script, new Texture2D { name = field.Name });
					else if (field.FieldType == typeof(GameObject))
						field.SetValue(script, new GameObject(field.Name));
					else if (field.FieldType == typeof(GUITexture))
						field.SetValue(script, new GameObject(field.Name).guiTexture);
					else if (field.FieldType == typeof(Transform))
						field.SetValue(script, new GameObject(field.Name).transform);
				}
			}
			Frame();
		}

		public static void Frame()
		{
			List<MonoBehaviour> active = scripts.FindAll(delegate (MonoBehaviour s) { return s.gameObject.activeInHierarchy; });
			foreach (MonoBehaviour script in active)
			{
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			}
			foreach (MonoBehaviour script in active)
			{
				if (Input.GetMouseButtonDown(0) && script.guiTexture.GetScreenRect().Contains(Input.mousePosition))
					script.Call("OnMouseDown");
			}
			foreach (MonoBehaviour script in active)
				script.Call("Update");
			foreach (MonoBehaviour script in active)
				script.Call("FixedUpdate");
			foreach (var timer in timers.ToArray())
			{
				if (timer.frame < frame && timer.time <= Time.time)
				{
					timers.Remove(timer);
					timer.action();
				}
			}
			drawn.Clear();
			foreach (MonoBehaviour script in active)
			{
				GUI.matrix = Matrix4x4.identity;
				script.Call("OnGUI");
			}
			frame++;
			Time.time += Time.deltaTime;
		}

		public static void Run(float seconds)
		{
			for (float end = Time.time + seconds; Time.time < end; )
				Frame();
		}

		// an action of a later frame, once the seconds are over
		public static void Later(float seconds, Action action)
		{
			timers.Add((frame, Time.time + seconds, action));
		}

		// runs a coroutine on to its next yield, and on again when that yield's wait is over
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Later(wait == null ? 0 : wait.seconds, delegate { Resume(routine); });
			}
		}

		public static void Tap(Vector2 point)
		{
			Input.mousePosition = new Vector3(point.x, point.y, 0);
			Input.tapped = true;
			Frame();
			Input.tapped = false;
		}

		// lets the screen settle (3 s), then taps the centre of the object, or of the GUI button, of that name
		public static bool Tap(string name)
		{
			Run(3);
			foreach (GameObject o in objects)
			{
				if (o.name == name)
				{
					Rect r = o.guiTexture.GetScreenRect();
					Tap(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
					return true;
				}
			}
			foreach (var d in drawn)
			{
				if (d.button && d.text == name)
				{
					Tap(new Vector2(d.rect.x + d.rect.width / 2, Screen.height - d.rect.y - d.rect.height / 2));
					return true;
				}
			}
			return false;
		}

		public static void HoldKey(KeyCode key)
		{
			Input.held = key;
			Frame();
			Input.held = null;
		}
	}
}
