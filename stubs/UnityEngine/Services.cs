// Stand-in for the Unity engine, not Unity: time, screen, saved preferences, resources beside the program,
// and plain assets and components (audio, particles, rigidbodies, cameras) that only hold their state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; internal set; } = 1f;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
	}

	public static class Application
	{
		public static bool isPlaying
		{
			get { return true; }
		}

		// Stands in for the browser and the store: prints the address.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	/// <summary>
	/// Values by key, kept in PlayerPrefs.txt beside the program (one key, a tab and the value a line)
	/// and written there by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file).Where(l => l.Contains('\t')))
							values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
					}
				}
				return values;
			}
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			level = index;
		}
	}

	/// <summary>
	/// Loads from the Resources folder beside the program: a TextAsset from path.txt, a Sprite or a
	/// Texture when path.png exists.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".txt"))
				return new TextAsset(File.ReadAllText(file + ".txt")) as T;
			if ((typeof(T) == typeof(Sprite) || typeof(T) == typeof(Texture)) && File.Exists(file + ".png"))
			{
				T picture = Activator.CreateInstance<T>();
				picture.name = Path.GetFileName(path);
				return picture;
			}
			return null;
		}

		// Every live object of that type, inactive ones too.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return EngineLoop.objects.SelectMany(o => o.components.Cast<Object>().Prepend(o)).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class TextAsset : Object
	{
		public string text { get; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Mesh : Object
	{
		Color[] meshColors;
		public Vector3[] vertices = new Vector3[0];

		public Color[] colors
		{
			get { return (Color[])(meshColors ?? new Color[vertices.Length]).Clone(); }
			set { meshColors = value; }
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float minDistance = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// Moves its object by velocity each frame; AddForce changes velocity by force / mass over the frame.
	/// </summary>
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force)
		{
			velocity += force / mass * Time.deltaTime;
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class SerializeField : Attribute
	{
	}
}
