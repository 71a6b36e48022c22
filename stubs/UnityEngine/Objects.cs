// Stand-in for the Unity engine (not rebuilt): game objects, components and the calls Unity makes on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;
		internal bool m_Destroyed;

		internal virtual bool Dead { get { return m_Destroyed; } }

		// Like Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destroys at once and casts to GameObject, so passing a component throws
		/// InvalidCastException; Unity accepts any Object and delays destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject go = (GameObject)o;
			if (go.m_Destroyed)
				return;
			foreach (Component c in go.m_Components.ToArray())
				Call(c, "OnDestroy");
			go.m_Destroyed = true;
			GameObject.s_All.Remove(go);
			foreach (Transform child in go.transform.m_Children)
				Destroy(child.gameObject);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Transform t = ((GameObject)o).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.m_Kept = true;
		}

		// Runs the named parameterless method, private or inherited, as Unity does for its messages.
		internal static bool Call(object target, string method)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
					return true;
				}
			}
			return false;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> s_All = new List<GameObject>();
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Kept;
		private bool m_Active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			s_All.Add(this);
		}

		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy { get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool active) { m_Active = active; }

		public static GameObject Find(string name)
		{
			return s_All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		// Fills public strings and arrays as Unity's serializer does, then runs Awake.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			foreach (FieldInfo f in typeof(T).GetFields())
			{
				if (f.GetValue(c) == null && f.FieldType == typeof(string))
					f.SetValue(c, string.Empty);
				else if (f.GetValue(c) == null && f.FieldType.IsArray)
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			m_Components.Add(c);
			Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }

		// Active children only, as Unity does by default.
		public T[] GetComponentsInChildren<T>()
		{
			return GetComponents<T>().Concat(transform.m_Children.Where(t => t.gameObject.activeSelf).SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SendMessage(string method)
		{
			bool received = false;
			foreach (Component c in m_Components.ToArray())
				received |= Call(c, method);
			if (!received)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		internal override bool Dead { get { return gameObject.Dead; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it runs no OnEnable or OnDisable, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;

		public void Invoke(string method, float time)
		{
			Engine.s_Invokes.Add(Tuple.Create(this, method, Time.time + time));
		}

		public void CancelInvoke(string method)
		{
			Engine.s_Invokes.RemoveAll(i => i.Item1 == this && i.Item2 == method);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> m_Children = new List<Transform>();
		private Transform m_Parent;
		/// <summary>
		/// A plain field with no parent offset, so moving a parent leaves its children where they
		/// are, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return m_Parent; }
			// Setting null throws here instead of making the object a root as in Unity, and the
			// old parent keeps this child in its list.
			set { m_Parent = value; value.m_Children.Add(this); }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	// A perspective camera looking along +z.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera mainCamera
		{
			get { return GameObject.s_All.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfHeight = p.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (2 * p.x / Screen.width - 1) * halfWidth, c.y + (2 * p.y / Screen.height - 1) * halfHeight, c.z + p.z);
		}
	}

	public class AudioClip
	{
		public float length;
	}

	// Plays for its clip's length, or until stopped when it loops.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		private float m_Until = -1;

		public bool isPlaying { get { return Time.time < m_Until; } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) { m_Until = loop ? float.MaxValue : Time.time + delay + (clip == null ? 0 : clip.length); }
		public void Stop() { m_Until = -1; }
	}

	public class TextAsset : Object
	{
		public string text;
	}
}
