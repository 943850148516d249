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
		public static implicit operator bool(Object o) { return !IsNull(o); }
		// Reference identity (a destroyed object also equals null), so lists and sets of objects behave.
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && m_Destroyed); }
		public override int GetHashCode() { return m_Id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// ---- Destroy: takes effect at the end of the frame (after the delay, if any).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
		// The host runs one scene and never loads another, so nothing needs keeping across loads.
		public static void DontDestroyOnLoad(Object target) { }

		// ---- Finding
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in FindObjectsOfType(type)) return o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] r = new T[all.Length];
			for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
			return r;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in Engine.All)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsAssignableFrom(typeof(GameObject))) { r.Add(go); continue; }
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c)) r.Add(c);
			}
			return r.ToArray();
		}

		// ---- Instantiate: copies the whole hierarchy; references into it point at the copy.
		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity, null, true); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation, null, true); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, false, Vector3.zero, Quaternion.identity, parent, false); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, false, Vector3.zero, Quaternion.identity, parent, instantiateInWorldSpace); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, true, position, rotation, parent, true); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

		static Object Clone(Object original, bool setPos, Vector3 pos, Quaternion rot, Transform parent, bool worldStays)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject;
			if (srcRoot == null && original is Component oc) srcRoot = oc.gameObject;
			if (srcRoot == null)
			{
				// A plain asset (Sprite, Texture2D, AudioClip): a shallow copy.
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject dst = CopyTree(srcRoot, map, null);
			foreach (var kv in new List<KeyValuePair<Object, Object>>(map))
				if (kv.Key is Component sc && !(sc is Transform))
					((Component)kv.Value).CopyFrom(sc, map);
			dst.name = srcRoot.name + "(Clone)";
			Transform st = srcRoot.transform, dt = dst.transform;
			if (parent != null) dt.SetParentNoMessages(parent);
			if (setPos) { dt.position = pos; dt.rotation = rot; }
			else if (parent == null || worldStays) { dt.position = st.position; dt.rotation = st.rotation; }
			Engine.TrackTree(dst);
			Engine.Activated(dst);
			return original is GameObject ? dst : map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject go = new GameObject(src.name, true);
			map[src] = go;
			map[src.transform] = go.transform;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			Transform t = go.transform, s = src.transform;
			t.m_LocalPosition = s.m_LocalPosition; t.m_LocalRotation = s.m_LocalRotation; t.m_LocalScale = s.m_LocalScale;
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

		// Copies the fields Unity would serialize: public ones (not [NonSerialized]) and [SerializeField] ones.
		internal static void CopySerializedFields(object src, object dst, Type stopAt, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && t != stopAt && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.FieldType == typeof(object) || f.FieldType.IsInterface || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					object v = CloneValue(f.GetValue(src), map, depth);
					if (!ReferenceEquals(v, NotCopied)) f.SetValue(dst, v);
				}
			}
		}

		static readonly object NotCopied = new object();
		internal static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map != null && map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array a = (Array)v;
				Array r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e = CloneValue(a.GetValue(i), map, depth + 1); r.SetValue(ReferenceEquals(e, NotCopied) ? null : e, i); }
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) { object c = CloneValue(e, map, depth + 1); r.Add(ReferenceEquals(c, NotCopied) ? null : c); }
				return r;
			}
			bool userSerializable = t.IsClass && t.IsDefined(typeof(SerializableAttribute), false)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
			if (userSerializable && depth < 7)
			{
				object r = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true)
					: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				CopySerializedFields(v, r, typeof(object), map, depth + 1);
				return r;
			}
			return NotCopied;
		}
	}

	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
