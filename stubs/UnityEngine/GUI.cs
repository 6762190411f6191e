// Stand-in for the Unity engine's immediate-mode GUI, not the engine: nothing is laid out; what
// is drawn is kept in Engine.drawn, and a button is clicked by its texture's name.
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}
	public class GUILayoutOption
	{
	}
	public static class GUI
	{
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Engine.Button(image); }
	}
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void BeginArea(Rect screenRect, GUIStyle style) { }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static void Box(Texture image, GUIStyle style, params GUILayoutOption[] options) { Engine.drawn.Add("box " + image.name); }
		public static void Box(string text, GUIStyle style) { Engine.drawn.Add("box " + text); }
		public static void Label(string text, GUIStyle style) { Engine.drawn.Add("label " + text); }
		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { return Engine.Button(image); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
}
