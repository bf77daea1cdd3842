// Stand-in for Unity 4's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): Unity's null for destroyed objects, components looked up by type and base type,
// activation with its Awake, OnEnable and OnDisable messages, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		string m_name = "";

		public virtual string name { get => m_name; set => m_name = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.m_destroyed, bn = (object)b == null || b.m_destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object u ? this == u : o == null && m_destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().Name + ")";

		internal Object ShallowCopy() => (Object)MemberwiseClone();

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object obj) { if ((object)obj != null) Engine.s_toDestroy.Add(obj); }

		/// <summary>A copy of a game object, its children and its components' field values.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Anything that is neither a GameObject nor a Component fails this cast in this stub,
			// whereas Unity's Instantiate also copies other objects.
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Clone(src, position, rotation);
			return original is Component c ? copy.GetComponent(c.GetType()) : copy;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_asset;
		readonly Transform m_transform;

		/// <summary>
		/// This is a plain field that accepts any string, unlike Unity, which throws when a tag not
		/// defined in the project is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			Attach(m_transform);
			Engine.Register(this);
		}

		public Transform transform => m_transform;
		public GameObject gameObject => this;
		public bool activeSelf => m_activeSelf;
		public bool activeInHierarchy => !m_destroyed && !m_asset && m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			Engine.Refresh(this);
		}

		internal void Attach(Component c)
		{
			c.m_go = this;
			m_components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is Behaviour b) Engine.Added(b);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component[] GetComponents(Type type) => m_components.FindAll(c => !c.m_destroyed && type.IsInstanceOfType(c)).ToArray();

		public T GetComponentInChildren<T>() => (T)(object)InChildren(typeof(T), true);

		internal Component InChildren(Type type, bool self)
		{
			if (self || activeInHierarchy)
			{
				Component c = GetComponent(type);
				if (c != null) return c;
			}
			foreach (Transform t in m_transform)
			{
				Component c = t.gameObject.InChildren(type, false);
				if (c != null) return c;
			}
			return null;
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
			{
				Component c = t.gameObject.GetComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour m && !c.m_destroyed)
					received |= Engine.Send(m, methodName, value);
			// Unity reports a missing receiver as an error, while this stub writes an ordinary log
			// line.
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			// Only the whole name is compared, so a path with slashes finds nothing here, unlike
			// Unity, which walks the hierarchy by path.
			foreach (GameObject g in Engine.s_objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>The first active object with that tag.</summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject g in Engine.s_objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_go;
		public GameObject gameObject => m_go;
		public Transform transform => m_go.transform;
		public override string name { get => m_go.name; set => m_go.name = value; }
		public string tag { get => m_go.tag; set => m_go.tag = value; }
		public T GetComponent<T>() => m_go.GetComponent<T>();
		public Component GetComponent(Type type) => m_go.GetComponent(type);
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		public bool enabled
		{
			get => m_enabled;
			set { if (m_enabled == value) return; m_enabled = value; Engine.Refresh(m_go); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal ScriptState m_state = new ScriptState();

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => m_state.invokes.Clear();
		public void CancelInvoke(string methodName) => m_state.invokes.RemoveAll(i => i.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) =>
			Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName, null, out _), methodName);
		public void StopCoroutine(string methodName) { foreach (Coroutine c in m_state.coroutines) if (c.m_method == methodName) c.m_done = true; }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in m_state.coroutines) if (c.m_routines.Contains(routine)) c.m_done = true; }
		public void StopAllCoroutines() { foreach (Coroutine c in m_state.coroutines) c.m_done = true; }
	}

	/// <summary>The engine's bookkeeping for one script: its messages so far, invokes and coroutines.</summary>
	internal class ScriptState
	{
		public bool awoken, started, onEnabled;
		public readonly List<Invocation> invokes = new List<Invocation>();
		public readonly List<Coroutine> coroutines = new List<Coroutine>();
	}

	internal class Invocation
	{
		public string method;
		public double at;
		public float rate;
		public int frame;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> m_routines = new Stack<IEnumerator>();
		internal string m_method;
		internal bool m_done;
		internal object m_wait;
		internal double m_until;
		internal int m_frame;
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Only the one-type constructor exists here, while Unity's attribute also takes two or
		/// three types.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
