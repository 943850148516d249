// Stand-in for Unity's GameObject: components, tag, active state, messages by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsPrefab;
		/// <summary>
		/// This stub takes any string as a tag, while Unity throws when the tag is not defined in
		/// the project's tag list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return !m_Destroyed;
			}
		}
		internal bool inScene { get { return !m_Destroyed && !m_Transform.root.m_GameObject.m_IsPrefab; } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was == now) return;
			if (now) Engine.Activated(this); else Engine.Deactivated(this);
		}

		// ---- Components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Engine.Track(c);
			c.OnAdded();
			// Unity runs Awake at once when a script is added to an active object, while this stub
			// does so only while Engine.InFrame is true; otherwise Awake waits for the next
			// Engine.Frame.
			if (c is MonoBehaviour mb && Engine.InFrame && inScene && activeInHierarchy) Engine.Awaken(mb);
			return c;
		}
		public T GetComponent<T>() { foreach (Component c in m_Components) if (c is T t) return t; return default(T); }
		public T[] GetComponents<T>() { List<T> r = new List<T>(); foreach (Component c in m_Components) if (c is T t) r.Add(t); return r.ToArray(); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in m_Transform.m_Children)
			{
				T r = child.m_GameObject.GetComponentInChildren<T>();
				if (r != null) return r;
			}
			return default(T);
		}

		// Unity 4 shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// ---- Messages by name (public or private methods of every MonoBehaviour on this object).
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, value != null); }
	}
}
