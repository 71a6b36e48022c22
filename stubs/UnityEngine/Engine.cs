// Stand-in for the Unity engine (not rebuilt): the player loop the host drives, scenes by name, and the engine's statics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// The host's side of the player: it names what each scene holds and advances the frames.
	public static class Engine
	{
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool Quit;
		internal static List<Tuple<MonoBehaviour, string, float>> s_Invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static string s_PendingScene;

		public static IEnumerable<GameObject> Objects { get { return GameObject.s_All.ToArray(); } }

		public static void Reset()
		{
			foreach (GameObject g in Objects)
				Object.Destroy(g);
			s_Invokes.Clear();
			s_PendingScene = null;
			Quit = false;
			Time.time = 0;
			Input.s_Down.Clear();
			Screen.SetResolution(1024, 768, true);
			PlayerPrefs.s_Values = null;
		}

		public static void Frame(float deltaTime)
		{
			if (s_PendingScene != null)
			{
				foreach (GameObject g in Objects.Where(g => !g.m_Kept && g.transform.parent == null))
					Object.Destroy(g);
				Application.loadedLevelName = s_PendingScene;
				s_PendingScene = null;
				Scenes[Application.loadedLevelName]();
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Running().Where(b => !b.m_Started).ToArray())
			{
				b.m_Started = true;
				Object.Call(b, "Start");
			}
			foreach (MonoBehaviour b in Running().Where(b => b.m_Started).ToArray())
				if (b != null && b.enabled)
					Object.Call(b, "Update");
			Tuple<MonoBehaviour, string, float> due;
			while ((due = s_Invokes.FirstOrDefault(i => i.Item3 <= Time.time)) != null)
			{
				s_Invokes.Remove(due);
				if (due.Item1 != null)
					Object.Call(due.Item1, due.Item2);
			}
			Input.s_Down.Clear();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		// Like Unity, the load happens at the start of the next frame.
		public static void LoadLevel(string name) { Engine.s_PendingScene = name; }
		public static void Quit() { Engine.Quit = true; }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public static class Input
	{
		internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		public static void PressKey(KeyCode key) { s_Down.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width, height, sleepTimeout;
		public static bool fullScreen, showCursor = true;
		/// <summary>
		/// Unlike Unity, which lists the modes the display supports, this stub always reports these
		/// three fixed resolutions.
		/// </summary>
		public static Resolution[] resolutions =
		{
			new Resolution { width = 800, height = 600 },
			new Resolution { width = 1024, height = 768 },
			new Resolution { width = 1920, height = 1080 },
		};

		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Kept in a file beside the program; Save writes it, the first read after a start reads it back.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> s_Values;
		static string Path { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
					s_Values = File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return s_Values;
			}
		}

		public static void SetString(string key, string value) { Values[key] = value; }
		public static string GetString(string key, string otherwise) { string v; return Values.TryGetValue(key, out v) ? v : otherwise; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
		/// <summary>
		/// A stored text that is not an integer makes int.Parse throw here, whereas Unity gives the
		/// default when the key holds no integer.
		/// </summary>
		public static int GetInt(string key, int otherwise) { return int.Parse(GetString(key, otherwise.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key, float otherwise) { return float.Parse(GetString(key, otherwise.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save() { File.WriteAllLines(Path, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Resources
	{
		// Text assets only: Resources/PATH.txt beside the program.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public class HideInInspector : Attribute
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistance)
		{
			Vector3 d = target - current;
			return d.magnitude <= maxDistance ? target : current + d * (maxDistance / d.magnitude);
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		/// <summary>
		/// Prints the components unformatted, as RGBA(0, 1, 0, 1) for green, while Unity prints
		/// three decimals, as RGBA(0.000, 1.000, 0.000, 1.000).
		/// </summary>
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public static class Mathf
	{
		public static float PingPong(float t, float length)
		{
			// C#'s % keeps the sign of t, so negative t differs from Unity, which wraps t into [0,
			// 2*length) first: for t = -0.5 and length 1 this returns 1 - 1.5 = -0.5, where Unity
			// gives 0.5.
			t %= 2 * length;
			return length - Math.Abs(t - length);
		}
	}
}
