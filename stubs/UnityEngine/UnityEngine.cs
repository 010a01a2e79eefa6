// A plain stand-in for the Unity engine, not the engine: only the members that WelbeVel.Data
// calls, so that its scripts build and run outside Unity.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Unity's Object compares equal to null once destroyed, through == alone.
#pragma warning disable 660, 661
	public class Object
	{
		private static readonly List<Object> _live = new List<Object>();
		private bool _isDestroyed;

		/// <summary>
		/// A live object of type T, or null.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			return _live.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// There are no scenes to load here, so every object already survives.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>
		/// Takes the object, and for a game object its components, out of what FindObjectOfType finds.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
				gameObject._components.ForEach(Destroy);
			_live.Remove(obj);
			obj._isDestroyed = true;
		}

		internal static void Register(Object obj)
		{
			_live.Add(obj);
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xIsNull = (object)x == null || x._isDestroyed;
			bool yIsNull = (object)y == null || y._isDestroyed;
			return xIsNull || yIsNull ? xIsNull && yIsNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}
	}
#pragma warning restore 660, 661

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class GameObject : Object
	{
		internal readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();

		public GameObject(string name)
		{
			Register(this);
		}

		/// <summary>
		/// Calls the new component's Awake, as Unity does.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			_components.Add(component);
			Register(component);
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null)
				awake.Invoke(component, null);
			return component;
		}
	}

	public class Sprite : Object
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class SerializeFieldAttribute : System.Attribute
	{
	}

	public static class Application
	{
		/// <summary>
		/// The current folder's Assets by default; a test may point it at a temporary folder.
		/// </summary>
		public static string dataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
	}
}
