// Stand-in for Unity's UnityEngine.Object: names, destroyed-equals-null, Instantiate (deep copy with remapping) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		readonly int m_Id = ++s_NextId;
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public int GetInstanceID() { return m_Id; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		// Reference identity (a destroyed object also equals null), so lists and sets of objects behave.
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && m_Destroyed); }
		public override int GetHashCode() { return m_Id; }

		// ---- Destroy: takes effect at the end of the frame (after the delay, if any).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		// The host runs one scene and never loads another, so nothing needs keeping across loads.
		public static void DontDestroyOnLoad(Object target) { }

		// ---- Instantiate: copies the whole hierarchy of a GameObject (all the game copies); references into it point at the copy.
		public static T Instantiate<T>(T original) where T : Object { return Clone(original as GameObject, false, Vector3.zero) as T; }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Clone(original as GameObject, true, position) as T; }

		static GameObject Clone(GameObject srcRoot, bool setPos, Vector3 pos)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject dst = CopyTree(srcRoot, map, null);
			foreach (var kv in new List<KeyValuePair<Object, Object>>(map))
				if (kv.Key is Component sc && !(sc is Transform))
					((Component)kv.Value).CopyFrom(sc, map);
			dst.name = srcRoot.name + "(Clone)";
			dst.transform.position = setPos ? pos : srcRoot.transform.position;
			Engine.TrackTree(dst);
			Engine.Activated(dst);
			return dst;
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go;
			map[src.transform] = go.transform;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.tag = src.tag;
			Transform t = go.transform, s = src.transform;
			t.m_LocalPosition = s.m_LocalPosition; t.m_LocalScale = s.m_LocalScale;
			if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in s.m_Children) CopyTree(child.gameObject, map, t);
			return go;
		}

		// Copies the fields Unity would serialize (the game's are public ones).
		internal static void CopySerializedFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(dst, CloneValue(f.GetValue(src), map));
			}
		}

		// The game's fields hold objects, arrays and lists of them, strings and values.
		static object CloneValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CloneValue(a.GetValue(i), map), i);
				return r;
			}
			if (v is IList l)
			{
				IList r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) r.Add(CloneValue(e, map));
				return r;
			}
			return v;
		}
	}

	public sealed class HideInInspector : Attribute { }

	public enum SendMessageOptions { DontRequireReceiver = 1 }
}
