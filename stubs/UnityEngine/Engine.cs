// Stand-in for Unity's player loop: the driver the host calls (Reset, Frame, input, finding), plus messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider2D> s_Colliders = new List<Collider2D>();
		internal static readonly List<Animator> s_Animators = new List<Animator>();
		internal static readonly List<Camera> s_Cameras = new List<Camera>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> s_PendingDestroy = new List<KeyValuePair<Object, double>>();
		internal static double s_Time;
		internal static int s_FrameCount;
		internal static float s_DeltaTime;

		/// <summary>Length of one Frame() in game seconds.</summary>
		public static float FrameTime = 1f / 30f;
		/// <summary>When true, Frame() sleeps so that frames keep wall-clock pace.</summary>
		public static bool RealTime;
		/// <summary>True while the engine runs game code (Frame, or input sent by Press/MoveMouse/Release).
		/// Awake runs at once for objects made or activated then; outside (the host building a scene) it waits for the next Frame.</summary>
		public static bool InFrame { get; private set; }
		/// <summary>Exceptions thrown by game code that the engine caught and logged (Unity logs them and goes on).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		// ---- Registry
		internal static void Register(GameObject go) { s_Objects.Add(go); }
		internal static void Track(Component c)
		{
			if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
			if (c is Collider2D col) s_Colliders.Add(col);
			if (c is Animator an) s_Animators.Add(an);
			if (c is Camera cam) s_Cameras.Add(cam);
		}
		static void Untrack(Component c)
		{
			if (c is MonoBehaviour mb) s_Behaviours.Remove(mb);
			if (c is Collider2D col) s_Colliders.Remove(col);
			if (c is Animator an) s_Animators.Remove(an);
			if (c is Camera cam) s_Cameras.Remove(cam);
		}
		internal static void TrackTree(GameObject go)
		{
			foreach (Component c in go.m_Components) if (!(c is Transform)) Track(c);
			foreach (Transform t in go.m_Transform.m_Children) TrackTree(t.m_GameObject);
		}

		/// <summary>Every live scene GameObject (active or not), each root followed by its children, depth first.
		/// Prefabs (see Prefab) are not listed.</summary>
		public static List<GameObject> All
		{
			get
			{
				List<GameObject> r = new List<GameObject>();
				foreach (GameObject go in s_Objects.ToArray())
					if (go.m_Transform.m_Parent == null && !go.m_IsPrefab) AddTree(go, r);
				return r;
			}
		}
		static void AddTree(GameObject go, List<GameObject> r)
		{
			r.Add(go);
			foreach (Transform t in go.m_Transform.m_Children) AddTree(t.m_GameObject, r);
		}
		/// <summary>The first live scene GameObject (active or not) with that name, or path "Parent/Child".</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in All) if (Matches(go, name)) return go;
			return null;
		}
		static bool Matches(GameObject go, string path)
		{
			string[] parts = path.Split('/');
			Transform t = go.m_Transform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.m_GameObject.name != parts[i]) return false;
				t = t.m_Parent;
			}
			return true;
		}
		/// <summary>Marks a root GameObject as a prefab asset: it stays out of the scene (no messages, triggers,
		/// Find or All) and serves only as an original for Instantiate / NGUITools.AddChild. Copies are in the scene.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.m_IsPrefab = true;
			return go;
		}

		// ---- Awake (no script of the game has OnEnable, OnDisable or OnDestroy)
		internal static void Awaken(MonoBehaviour mb)
		{
			if (mb.m_Awoken) return;
			mb.m_Awoken = true;
			Call(mb, "Awake");
		}
		internal static void Activated(GameObject go)
		{
			if (!go.inScene || !InFrame) return;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb && go.activeInHierarchy) Awaken(mb);
			foreach (Transform t in go.m_Transform.m_Children.ToArray())
				if (t.m_GameObject.m_ActiveSelf) Activated(t.m_GameObject);
		}
		internal static void Deactivated(GameObject go)
		{
			if (!go.inScene) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is Animator an) an.Reset();
				if (c is MonoBehaviour mb) StopCoroutines(mb);
			}
			foreach (Transform t in go.m_Transform.m_Children.ToArray())
				if (t.m_GameObject.m_ActiveSelf) Deactivated(t.m_GameObject);
		}
		static bool Live(MonoBehaviour mb) { return mb.m_GameObject.activeInHierarchy && mb.m_GameObject.inScene; }

		// ---- Messages by name
		static readonly Dictionary<(Type, string, bool), MethodInfo> s_Methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static MethodInfo FindMethod(Type type, string name, bool hasArg)
		{
			var key = (type, name, hasArg);
			if (s_Methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo other = null;
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name) continue;
					int n = mi.GetParameters().Length;
					if (n == (hasArg ? 1 : 0)) { m = mi; break; }
					if (n <= 1 && other == null) other = mi;
				}
				if (m == null) m = other;
			}
			s_Methods[key] = m;
			return m;
		}
		/// <summary>Calls the named method on mb, if it has one. Exceptions are logged, as Unity does.</summary>
		static object Invoke(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, hasArg);
			if (m == null) return null;
			try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return null;
		}
		internal static void LogException(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}
		/// <summary>Calls a message on one behaviour; a returned IEnumerator runs as a coroutine.</summary>
		static void Call(MonoBehaviour mb, string name) { Call(mb, name, null, false); }
		static void Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			object r = Invoke(mb, name, arg, hasArg);
			if (r is IEnumerator e) StartCoroutine(mb, e);
		}
		/// <summary>Sends a message to every MonoBehaviour of an active GameObject.</summary>
		internal static void Send(GameObject go, string name, object arg, bool hasArg)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb) Call(mb, name, arg, hasArg);
		}

		// ---- Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine };
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}
		static void Step(Coroutine c)
		{
			try
			{
				if (!c.m_Routine.MoveNext()) { c.m_Done = true; return; }
			}
			catch (Exception e) { c.m_Done = true; LogException(e); return; }
			object y = c.m_Routine.Current;
			c.m_Wait = y;
			c.m_WaitFrame = s_FrameCount;
			if (y is WaitForSeconds w) c.m_ResumeAt = s_Time + w.m_Seconds;
		}
		static bool Ready(Coroutine c)
		{
			object w = c.m_Wait;
			if (w is WWW www) return www.isDone;
			if (s_FrameCount <= c.m_WaitFrame) return false;
			if (w is WaitForSeconds) return s_Time + 1e-6 >= c.m_ResumeAt;
			return true;
		}
		static void StepCoroutines()
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				if (!c.m_Owner.m_GameObject.activeInHierarchy) { c.m_Done = true; continue; }
				if (Ready(c)) Step(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}
		static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_Coroutines) if (c.m_Owner == (object)owner) c.m_Done = true;
		}

		// ---- Destroy (the game destroys GameObjects only)
		internal static void QueueDestroy(Object obj, float delay) { s_PendingDestroy.Add(new KeyValuePair<Object, double>(obj, s_Time + delay)); }
		static void ProcessDestroys()
		{
			List<Object> due = new List<Object>();
			s_PendingDestroy.RemoveAll(kv => { if (kv.Value <= s_Time + 1e-6) { due.Add(kv.Key); return true; } return false; });
			foreach (Object o in due) DestroyNow(o);
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = (GameObject)obj;
			MarkDestroyed(go);
			go.m_Transform.SetParentNoMessages(null);
		}
		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform t in go.m_Transform.m_Children.ToArray()) MarkDestroyed(t.m_GameObject);
			foreach (Component c in go.m_Components)
			{
				c.m_Destroyed = true;
				Untrack(c);
				if (c is MonoBehaviour mb) StopCoroutines(mb);
			}
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		// ---- The player loop
		/// <summary>Destroys every object (no messages) and clears the scene, time, input, coroutines and pending work.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
				go.m_Destroyed = true;
			}
			s_Objects.Clear(); s_Behaviours.Clear(); s_Colliders.Clear(); s_Animators.Clear(); s_Cameras.Clear();
			s_Coroutines.Clear(); s_PendingDestroy.Clear(); Exceptions.Clear();
			s_Time = 0; s_FrameCount = 0; s_DeltaTime = 0f;
			Input.Clear();
			Physics2D.Clear();
			Application.Clear();
			InFrame = false;
		}

		/// <summary>One frame of FrameTime seconds: Awake (new/newly active), Start, mouse drag messages, Update,
		/// coroutines, animator clip events, 2D triggers, then the Destroys that are due.</summary>
		public static void Frame()
		{
			Stopwatch sw = Stopwatch.StartNew();
			bool outer = InFrame;
			InFrame = true;
			try
			{
				s_FrameCount++;
				s_DeltaTime = FrameTime;
				s_Time += s_DeltaTime;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
					if (!mb.m_Awoken && Live(mb)) Awaken(mb);
				for (int pass = 0; pass < 8; pass++)
				{
					bool any = false;
					foreach (MonoBehaviour mb in s_Behaviours.ToArray())
					{
						if (!mb.m_Awoken || mb.m_Started || !mb.m_Enabled || !Live(mb)) continue;
						mb.m_Started = true; any = true;
						Call(mb, "Start");
					}
					if (!any) break;
				}
				Input.DeliverDrag();
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
					if (mb.m_Started && mb.m_Enabled && Live(mb)) Call(mb, "Update");
				StepCoroutines();
				Animator.StepAll(s_DeltaTime);
				Physics2D.Step();
				ProcessDestroys();
				Input.EndFrame();
			}
			finally { InFrame = outer; }
			if (RealTime)
			{
				int left = (int)(FrameTime * 1000f - sw.Elapsed.TotalMilliseconds);
				if (left > 0) System.Threading.Thread.Sleep(left);
			}
		}
		internal static void RunGameCode(Action a)
		{
			bool outer = InFrame;
			InFrame = true;
			try { a(); } finally { InFrame = outer; }
		}

		// ---- Input, as the player would deliver it
		/// <summary>Presses mouse button 0 on target: the mouse moves to its screen point (Camera.main), then
		/// OnMouseDown goes to it. Like Unity and NGUI, only an object with a collider (Collider2D or Collider)
		/// receives it; returns whether it did.</summary>
		public static bool Press(GameObject target) { return Input.Press(target); }
		/// <summary>Moves the mouse; while a press is held the next frames send OnMouseDrag (every frame) and NGUI's OnDrag(Vector2 delta) (when moved, see UICamera).</summary>
		public static void MoveMouse(Vector3 screenPoint) { Input.MoveMouse(screenPoint); }
		/// <summary>Releases button 0: OnMouseUp to the pressed object, then NGUI's OnClick (see UICamera) unless the mouse was dragged more than 10 pixels.</summary>
		public static void Release() { Input.Release(); }
		/// <summary>Input.GetKeyDown(k) is true until the end of the next frame.</summary>
		public static void Key(KeyCode k) { Input.s_KeysDown.Add(k); }
		/// <summary>Input.touchCount / GetTouch report these until the end of the next frame.</summary>
		public static void SetTouches(params Touch[] touches) { Input.s_Touches = touches; }
	}
}
