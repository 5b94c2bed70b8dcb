// Plain stand-in for the Unity engine, which no registry serves: only the members this project
// calls, doing plain work on the CPU (nothing is drawn). See the README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class Object
	{
		bool destroyed;
		public string name { get; set; }

		// As in the engine, a destroyed object compares equal to null.
		public static void Destroy(Object obj) => obj.destroyed = true;
		/// <summary>
		/// Destroy takes effect at once here; Unity's Destroy waits until after the current update.
		/// </summary>
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) => this.name = name;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public bool TryGetComponent<T>(out T component)
		{
			component = GetComponent<T>();
			return component != null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		// As in the engine, turning a behaviour off or on calls its OnDisable or OnEnable, if it has one.
		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				GetType().GetMethod(value ? "OnEnable" : "OnDisable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
			}
		}
	}

	public class MonoBehaviour : Behaviour { }

	public sealed class Camera : Behaviour
	{
		public bool allowHDR = true;
	}

	public class Renderer : Component { }

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type);
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
	}

	public sealed class Shader : Object
	{
		static readonly List<string> names = new List<string>();
		static Dictionary<string, Shader> shipped;

		/// <summary>
		/// IDs here are 1-based positions in the order names are first seen, so the first name gets
		/// 1 and NameOf can map back; Unity's IDs follow no such order.
		/// </summary>
		public static int PropertyToID(string name)
		{
			if (!names.Contains(name))
				names.Add(name);
			return names.IndexOf(name) + 1;
		}

		internal static string NameOf(int nameID) => names[nameID - 1];

		// Finds a shader that ships beside the program (Shaders/*.shader) by its declared name.
		public static Shader Find(string name)
		{
			shipped ??= Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Shaders"), "*.shader")
				.Select(file => Regex.Match(File.ReadAllText(file), "Shader\\s+\"([^\"]+)\"").Groups[1].Value)
				.ToDictionary(n => n, n => new Shader { name = n });
			return shipped.GetValueOrDefault(name);
		}
	}

	public class Material : Object
	{
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public readonly HashSet<string> keywords = new HashSet<string>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader.name;
		}

		public Shader shader { get; }
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetColor(string name, Color value) => values[name] = value;
		public void EnableKeyword(string keyword) => keywords.Add(keyword);
		public void DisableKeyword(string keyword) => keywords.Remove(keyword);
	}

	public sealed class MaterialPropertyBlock
	{
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value) => values[name] = value;
		public void SetInt(string name, int value) => values[name] = value;
		public void SetVector(string name, Vector4 value) => values[name] = value;
		public void SetVector(int nameID, Vector4 value) => values[Shader.NameOf(nameID)] = value;
		public void SetTexture(string name, Texture value) => values[name] = value;
	}

	public sealed class Mesh : Object { }

	// Only the identity matrix is used here.
	public struct Matrix4x4
	{
		/// <summary>
		/// This struct holds no values and prints as identity, unlike Unity's sixteen floats.
		/// </summary>
		public static readonly Matrix4x4 identity;
		public override string ToString() => "identity";
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum RenderTextureFormat { Default, RGB111110Float }

	public enum FilterMode { Point, Bilinear }

	public sealed class RenderTexture : Texture
	{
		// The temporary textures handed out and not yet released.
		public static readonly HashSet<RenderTexture> liveTemporaries = new HashSet<RenderTexture>();

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
			this.format = format;
		}

		public int depth { get; }
		public RenderTextureFormat format { get; }

		/// <summary>
		/// Unity pools temporaries and may hand back a released one; this stub always makes a new
		/// texture and tracks which are live.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
		{
			var texture = new RenderTexture(width, height, depthBuffer, format);
			liveTemporaries.Add(texture);
			return texture;
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
			if (temp != null)
				liveTemporaries.Remove(temp);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) => (this.x, this.y) = (x, y);
		public override string ToString() => $"({x}, {y})";
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public static readonly Vector4 zero;
		public Vector4(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
		public override string ToString() => $"({x}, {y}, {z}, {w})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color clear;
		public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) => (this.time, this.value) = (time, value);
	}

	public sealed class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) => this.keys = keys;
		public int length => keys.Length;

		// Linear between keys, held flat before the first and after the last.
		public float Evaluate(float time)
		{
			// Unity uses key tangents between keys instead of straight lines, so values between
			// keys differ from Unity's.
			for (int i = 0; i < keys.Length; i++)
			{
				if (time > keys[i].time)
					continue;
				if (i == 0)
					return keys[0].value;
				var a = keys[i - 1];
				var b = keys[i];
				return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
			}
			return keys[keys.Length - 1].value;
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public static class Time
	{
		// Set by the host before each frame.
		public static float deltaTime;
	}

	public static class Debug
	{
		public static readonly List<string> warnings = new List<string>();

		public static void LogWarning(object message)
		{
			warnings.Add(message.ToString());
			Console.WriteLine(message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) => (this.min, this.max) = (min, max);
	}

	public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
		public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) => this.loadType = loadType;
		public RuntimeInitializeLoadType loadType { get; }

		// The engine's part at start: runs an assembly's marked static methods, BeforeSceneLoad ones first.
		public static void RunAll(Assembly assembly)
		{
			var methods = assembly.GetTypes()
				.SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Select(m => (method: m, attribute: m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()))
				.Where(m => m.attribute != null)
				.OrderBy(m => m.attribute.loadType != RuntimeInitializeLoadType.BeforeSceneLoad);
			foreach (var m in methods)
				m.method.Invoke(null, null);
		}
	}
}
