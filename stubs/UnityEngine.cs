// Stand-in for UnityEngine: the few Unity types the game's scripts use, headless, with no engine behind them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// Looks only among this object's own components, unlike Unity, which also searches the
		/// children.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
	}

	/// A node with components (made on first use) and children, each child switched on and off with SetActive.
	public class GameObject : Object
	{
		public Transform transform;
		public bool activeSelf = true;
		readonly List<Component> m_components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in m_components)
				if (component is T found)
					return found;
			// If the type is missing, this stub adds a new instance of it and returns that, where
			// Unity would return null.
			if (typeof(Component).IsAssignableFrom(typeof(T)) && typeof(T).GetConstructor(Type.EmptyTypes) != null)
				return (T)(object)AddComponent(typeof(T));
			return null;
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			m_components.Add(component);
			return component;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public readonly List<Transform> children = new List<Transform>();
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public class YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
	}

	public class Texture2D : Object
	{
	}

	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class ColorUtility
	{
		public static bool TryParseHtmlString(string html, out Color color)
		{
			color = default(Color);
			if (html == null || !html.StartsWith("#") || (html.Length != 7 && html.Length != 9))
				return false;
			// Only the six RGB digits are read, so a nine-character string's alpha is ignored and
			// always comes out as 1. Unity also accepts named colors and short forms, which return
			// false here.
			if (!uint.TryParse(html.Substring(1, 6), System.Globalization.NumberStyles.HexNumber, null, out uint rgb))
				return false;
			color = new Color(((rgb >> 16) & 255) / 255f, ((rgb >> 8) & 255) / 255f, (rgb & 255) / 255f);
			return true;
		}
	}

	public static class Random
	{
		public static System.Random Source = new System.Random();

		/// As Unity's: max exclusive
		public static int Range(int min, int max) { return max <= min ? min : Source.Next(min, max); }
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output("[debug] " + message); }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, WebGLPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string version = "1.0";
		public static Action<string> Output = Console.WriteLine;
		/// <summary>
		/// Prints the URL instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Output("Opened " + url); }
	}

	public enum KeyCode { None, A, C, D, I, Q, T, Space, Tab, Escape, F1, F5, F7, F9, LeftArrow, RightArrow, PageUp, PageDown, End, BackQuote, Backslash }

	/// Input of the current frame: the key pressed (down and up within the frame), the keys held and the mouse button clicked.
	public static class Input
	{
		public static KeyCode Pressed = KeyCode.None;
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
		public static int MouseButton = -1;

		public static void SetFrame(KeyCode pressed, IEnumerable<KeyCode> held, int mouseButton)
		{
			Pressed = pressed;
			Held.Clear();
			Held.UnionWith(held);
			MouseButton = mouseButton;
		}

		public static bool GetKey(KeyCode key) { return key == Pressed || Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return key == Pressed; }
		public static bool GetKeyUp(KeyCode key) { return key == Pressed; }
		public static bool GetMouseButtonDown(int button) { return button == MouseButton; }
	}
}

