// Stand-in for the Unity engine's scene objects, not the engine: only the members the scripts and
// the host call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		/// <summary>
		/// Any tag gives its matching objects here, possibly none, unlike Unity, which throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(go => go.tag == tag).ToArray();
		}
	}
	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}
	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(routine); }
	}
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
	}
	public class GUITexture : Component
	{
		public bool enabled = true;
		public Rect pixelInset;
	}
	public class Collider : Component
	{
	}
	public class Collision
	{
		public Vector3 relativeVelocity;
	}
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}
	public class AudioSource : Component
	{
		/// <summary>
		/// Once Play is called this stays true in this stub, where in Unity it turns false when the
		/// clip stops.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}
	public static class AudioListener
	{
		public static bool pause;
	}
	// A blank placeholder for the art.
	public class Texture
	{
		public string name;
	}
}
