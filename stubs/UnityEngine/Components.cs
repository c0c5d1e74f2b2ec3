// Stand-in for the Unity engine's values, components and Android bridge that src/ uses (a host: not
// rebuilt). Nothing is drawn, heard or simulated: each component keeps what it would show or play.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => "(" + x + ", " + y + ")";
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => "rgba(" + r + ", " + g + ", " + b + ", " + a + ")";
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Collider2D : Component { }

	public class BoxCollider2D : Collider2D
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	/// <summary>No physics runs: the body keeps the last force added to it.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 force;
		public void AddForce(Vector2 value) => force = value;
	}

	public class Animator : Component
	{
		public string state;
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void Play(string stateName) => state = stateName;
		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class AudioSource : Component
	{
		public float volume = 1f;
		public AudioClip played;
		public void PlayOneShot(AudioClip clip) => played = clip;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	/// <summary>Reaches the C# object standing in for a Java one: Call runs its method of that name.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected Type type;
		readonly object instance;

		internal AndroidJavaObject(object instance)
		{
			this.instance = instance;
			type = instance?.GetType();
		}

		public void Call(string methodName, params object[] args) => Invoke(instance, methodName, args);

		protected object Invoke(object target, string methodName, object[] args) =>
			type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length)
				.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

		public void Dispose() { }
	}

	/// <summary>The Java class is the C# class whose full name is the Java class name.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(null)
		{
			type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			object result = Invoke(null, methodName, args);
			return (T)(typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(result) : result);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite overrideSprite;
		public Color32 color = new Color32(255, 255, 255, 255);
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
