// Stand-in for Unity's 2D physics triggers: BoxCollider2D boxes that overlap send OnTriggerStay2D/Exit2D.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		internal virtual Vector2 LocalSize { get { return Vector2.zero; } }

		/// <summary>World box: offset and size scaled by the lossy scale (2D, z ignored).</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0f);
				Vector2 ls = LocalSize;
				return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(System.Math.Abs(ls.x * s.x), System.Math.Abs(ls.y * s.y), 0f));
			}
		}
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			offset = ((Collider2D)src).offset;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 LocalSize { get { return size; } }
		// Like Unity, a box added to a sprite takes the sprite's bounds.
		internal override void OnAdded()
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null)
			{
				Bounds b = sr.sprite.bounds;
				size = new Vector2(b.size.x, b.size.y);
				offset = new Vector2(b.center.x, b.center.y);
			}
		}
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { base.CopyFrom(src, map); size = ((BoxCollider2D)src).size; }
	}

	/// <summary>3D collider (NGUI widgets use one): it makes an object pressable but takes no part in 2D triggers.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { enabled = ((Collider)src).enabled; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { base.CopyFrom(src, map); size = ((BoxCollider)src).size; }
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> s_Pairs = new HashSet<(Collider2D, Collider2D)>();

		internal static void Clear() { s_Pairs.Clear(); }

		/// <summary>One step: every pair of BoxCollider2D on active scene objects whose boxes overlap gets
		/// OnTriggerStay2D (each frame) on both objects; pairs that part get OnTriggerExit2D.</summary>
		internal static void Step()
		{
			List<Collider2D> live = new List<Collider2D>();
			List<Bounds> boxes = new List<Bounds>();
			foreach (Collider2D c in Engine.s_Colliders)
				if (c.m_GameObject.activeInHierarchy && c.m_GameObject.inScene) { live.Add(c); boxes.Add(c.bounds); }
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					if (live[i].m_GameObject == live[j].m_GameObject) continue;
					Bounds a = boxes[i], b = boxes[j];
					if (a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y)
						now.Add(live[i].GetInstanceID() < live[j].GetInstanceID() ? (live[i], live[j]) : (live[j], live[i]));
				}
			var old = s_Pairs;
			s_Pairs = now;
			foreach (var p in now) Both(p, "OnTriggerStay2D");
			foreach (var p in old)
				if (!now.Contains(p)) Both(p, "OnTriggerExit2D");
		}
		static void Both((Collider2D a, Collider2D b) p, string message)
		{
			Engine.Send(p.a.m_GameObject, message, p.b, true);
			Engine.Send(p.b.m_GameObject, message, p.a, true);
		}
	}
}
