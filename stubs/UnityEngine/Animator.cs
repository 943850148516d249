// Stand-in for Unity's Animator: keeps parameters; Bind stands for the controller's clip events (method called after the clip's length).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		sealed class Binding { public string Parameter; public int Value; public float Length; public string Method; }
		sealed class Pending { public Binding Binding; public float Left; }

		List<Binding> m_Bindings = new List<Binding>();
		readonly List<Pending> m_Pending = new List<Pending>();
		readonly Dictionary<string, int> m_Values = new Dictionary<string, int>();

		/// <summary>Ties a clip event to a parameter value: when the parameter is set to value (from another value),
		/// method is sent to this GameObject after length seconds of game time while its object is active.
		/// Setting the parameter to another value first cancels it.
		/// Deactivating the object resets the animator (parameters and running clips), as in Unity.</summary>
		public void Bind(string parameter, int value, float length, string method)
		{
			m_Bindings.Add(new Binding { Parameter = parameter, Value = value, Length = length, Method = method });
		}

		public void SetInteger(string name, int value) { Set(name, value); }
		public int GetInteger(string name) { return m_Values.TryGetValue(name, out int v) ? v : 0; }
		public void SetBool(string name, bool value) { Set(name, value ? 1 : 0); }
		public bool GetBool(string name) { return GetInteger(name) != 0; }

		void Set(string name, int value)
		{
			int old = GetInteger(name);
			m_Values[name] = value;
			foreach (Binding b in m_Bindings)
			{
				if (b.Parameter != name) continue;
				if (value == b.Value)
				{
					if (old != value) m_Pending.Add(new Pending { Binding = b, Left = b.Length });
				}
				else m_Pending.RemoveAll(p => p.Binding == b);
			}
		}

		internal static void StepAll(float dt)
		{
			foreach (Animator a in Engine.s_Animators.ToArray())
			{
				if (!a.m_GameObject.activeInHierarchy || !a.m_GameObject.inScene) continue;
				foreach (Pending p in a.m_Pending.ToArray())
				{
					p.Left -= dt;
					if (p.Left > 1e-6f) continue;
					a.m_Pending.Remove(p);
					Engine.Send(a.m_GameObject, p.Binding.Method, null, false);
				}
			}
		}

		internal void Reset()
		{
			m_Pending.Clear();
			m_Values.Clear();
		}

		// A copy has the same controller (bindings) and fresh parameters, as in Unity.
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			m_Bindings = new List<Binding>(((Animator)src).m_Bindings);
		}
	}
}
