// Stand-in for the Unity engine's player loop, not the engine: the host (example/) builds the scene,
// presses keys, clicks buttons and runs frames; the scripts' messages are called by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		// What OnGUI drew in the last frame, in order.
		public static List<string> drawn = new List<string>();
		// The scene that Application.LoadLevel asked for.
		public static string loading;
		internal static List<KeyCode> keys = new List<KeyCode>();
		internal static string click;
		static List<IEnumerator> routines = new List<IEnumerator>();
		static HashSet<Component> started = new HashSet<Component>();

		// An empty scene; PlayerPrefs stay.
		public static void Clear()
		{
			scene.Clear();
			drawn.Clear();
			routines.Clear();
			started.Clear();
			loading = null;
		}
		// A key pressed or a button clicked counts for the next frame.
		public static void Press(KeyCode key) { keys.Add(key); }
		public static void Click(string texture) { click = texture; }

		// One frame of the given real time: Start where not yet called, Update, coroutines, OnGUI.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (Component c in Components())
				if (started.Add(c)) Send(c, "Start");
			foreach (Component c in Components()) Send(c, "Update");
			foreach (IEnumerator routine in routines.ToArray())
				if (!routine.MoveNext()) routines.Remove(routine);
			drawn.Clear();
			foreach (Component c in Components()) Send(c, "OnGUI");
			keys.Clear();
			click = null;
		}
		// Calls the message on each script of the object; the argument goes to those that take one.
		public static void SendMessage(GameObject target, string message, object arg)
		{
			foreach (Component c in target.components.ToArray()) Send(c, message, arg);
		}
		static void Send(Component c, string message, object arg = null)
		{
			var method = c.GetType().GetMethod(message);
			if (method != null) method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { arg });
		}
		static List<Component> Components()
		{
			var all = new List<Component>();
			foreach (GameObject go in scene) all.AddRange(go.components);
			return all;
		}
		internal static void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add(routine);
		}
		internal static bool Button(Texture image)
		{
			drawn.Add("button " + image.name);
			if (click != image.name) return false;
			click = null;
			return true;
		}
	}
}
