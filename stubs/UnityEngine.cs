// Stand-in for the Unity engine: only what the scripts in src/ call, and what a host (the example,
// the tests) needs to play the engine's part. Nothing is drawn.
using System;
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
			return !ReferenceEquals(o, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		List<Component> m_components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;

		public Transform transform
		{
			get { return GetComponent<Transform>(); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in m_components)
			{
				if(c is T t)
				{
					return t;
				}
			}
			return null;
		}

		// Calls the named method, private ones too, on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach(Component c in m_components)
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(m != null)
				{
					m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Transform : Component
	{
		List<Transform> m_children = new List<Transform>();
		Transform m_parent;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				m_parent?.m_children.Remove(this);
				m_parent = value;
				m_parent?.m_children.Add(this);
			}
		}

		public Transform FindChild(string name)
		{
			return m_children.Find(c => c.gameObject.name == name);
		}
	}

	// Nothing is drawn, so neither keeps its values.
	public struct Vector2
	{
		public Vector2(float x, float y)
		{
		}
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public static class Resources
	{
		// The PNG at Resources/<path>.png beside the program, its size read from the PNG header.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if(!File.Exists(file))
			{
				return null;
			}
			byte[] header = new byte[24];
			using(FileStream fs = File.OpenRead(file))
			{
				fs.ReadExactly(header);
			}
			return new Texture2D
			{
				name = Path.GetFileNameWithoutExtension(file),
				width = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19],
				height = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23]
			};
		}
	}

	public static class Time
	{
		// Set by the host each frame.
		public static float deltaTime;
	}

	public enum KeyCode
	{
		A, D, LeftArrow, RightArrow
	}

	public static class Input
	{
		// The keys that the host holds down.
		public static HashSet<KeyCode> m_keysHeld = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return m_keysHeld.Contains(key);
		}
	}

	public static class Application
	{
		public static string persistentDataPath = Directory.GetCurrentDirectory();
		public static string loadedLevelName;
		// Set by Quit, so that the host ends.
		public static bool m_isQuitting;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}

		public static void Quit()
		{
			m_isQuitting = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
