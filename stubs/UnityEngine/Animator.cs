// Stand-in for Unity's Animator: keeps parameters; Bind stands for the controller's clip events (method called after the clip's length).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		sealed class Binding { public string Parameter; public int Value; public float Length; public string Method; public bool Loop; }
		sealed class Pending { public Binding Binding; public float Left; }

		List<Binding> m_Bindings = new List<Binding>();
		readonly List<Pending> m_Pending = new List<Pending>();
		readonly Dictionary<string, float> m_Values = new Dictionary<string, float>();
		public float speed = 1f;

		bool m_Live;

		/// <summary>Ties a clip event to a parameter value: when the parameter is set to value (from another value,
		/// or by SetTrigger), method is sent to this GameObject after length seconds of game time while the animator
		/// runs (active and enabled); a looping clip sends it again every length seconds while the value holds.
		/// Setting the parameter to another value first cancels it. parameter null stands for the default state:
		/// its clip starts whenever the animator starts running (first frame, or after its object is activated).
		/// Deactivating the object resets the animator (parameters and running clips), as in Unity.</summary>
		public void Bind(string parameter, int value, float length, string method, bool loop = false)
		{
			m_Bindings.Add(new Binding { Parameter = parameter, Value = value, Length = length, Method = method, Loop = loop });
		}

		public void SetInteger(string name, int value) { Set(name, value, false); }
		public int GetInteger(string name) { return (int)Get(name); }
		public void SetBool(string name, bool value) { Set(name, value ? 1f : 0f, false); }
		public bool GetBool(string name) { return Get(name) != 0f; }
		public void SetFloat(string name, float value) { Set(name, value, false); }
		public float GetFloat(string name) { return Get(name); }
		public void SetTrigger(string name) { Set(name, 1f, true); }
		public void ResetTrigger(string name) { m_Values[name] = 0f; }

		float Get(string name) { return m_Values.TryGetValue(name, out float v) ? v : 0f; }
		void Set(string name, float value, bool trigger)
		{
			float old = Get(name);
			m_Values[name] = trigger ? 0f : value;
			foreach (Binding b in m_Bindings)
			{
				if (b.Parameter != name) continue;
				if (value == b.Value)
				{
					if (old != value || trigger) m_Pending.Add(new Pending { Binding = b, Left = b.Length });
				}
				else m_Pending.RemoveAll(p => p.Binding == b);
			}
		}

		internal static void StepAll(float dt)
		{
			foreach (Animator a in Engine.s_Animators.ToArray())
			{
				if (a.m_Destroyed || !a.m_Enabled || !a.m_GameObject.activeInHierarchy || !a.m_GameObject.inScene) continue;
				if (!a.m_Live)
				{
					a.m_Live = true;
					foreach (Binding b in a.m_Bindings) if (b.Parameter == null) a.m_Pending.Add(new Pending { Binding = b, Left = b.Length });
				}
				foreach (Pending p in a.m_Pending.ToArray())
				{
					p.Left -= dt * a.speed;
					if (p.Left > 1e-6f) continue;
					if (p.Binding.Loop && p.Binding.Length > 0f) p.Left += p.Binding.Length; else a.m_Pending.Remove(p);
					if (!Engine.Send(a.m_GameObject, p.Binding.Method, null, false))
						Debug.LogError("AnimationEvent '" + p.Binding.Method + "' has no receiver on " + a.name);
				}
			}
		}

		internal void Reset()
		{
			m_Live = false;
			m_Pending.Clear();
			m_Values.Clear();
		}

		// A copy has the same controller (bindings) and fresh parameters, as in Unity.
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			Animator o = (Animator)src;
			m_Bindings = new List<Binding>(o.m_Bindings);
			speed = o.speed;
		}
	}
}
