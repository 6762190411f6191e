// Stand-in for the Unity engine's value types and static services, not the engine: only the
// members the scripts and the host call.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}
	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return string.Format("(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height); }
	}
	public static class Mathf
	{
		public static float Round(float f) { return (float)System.Math.Round(f); }
	}
	public static class Time
	{
		public static float timeScale = 1;
		// The frame's time times timeScale.
		public static float deltaTime;
	}
	public static class Screen
	{
		/// <summary>
		/// Set by the host here; in Unity these are read-only.
		/// </summary>
		public static int width, height;
	}
	public enum KeyCode { Escape }
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}
	public static class Application
	{
		/// <summary>
		/// Only records the name here; Unity loads the scene.
		/// </summary>
		public static void LoadLevel(string name) { Engine.loading = name; }
	}
	// Kept in memory; 0 when unset.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Lost when the process ends, unlike Unity, which saves them.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
	}
}
