// Stand-in for Unity's Camera (orthographic, Camera.main by the "MainCamera" tag, screen/world conversion) and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		float m_Aspect = -1f;

		/// <summary>The first camera on an object tagged "MainCamera" (as Unity: no tag, no main camera).</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.s_Cameras)
					if (c.m_GameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		/// <summary>Width / height; the screen's unless set.</summary>
		public float aspect { get { return m_Aspect > 0f ? m_Aspect : (float)Screen.width / Screen.height; } set { m_Aspect = value; } }

		// Orthographic projection; the camera looks along +z.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(
				c.x + (p.x / pixelWidth - 0.5f) * 2f * orthographicSize * aspect,
				c.y + (p.y / pixelHeight - 0.5f) * 2f * orthographicSize,
				c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(
				((w.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * pixelWidth,
				((w.y - c.y) / (2f * orthographicSize) + 0.5f) * pixelHeight,
				w.z - c.z);
		}

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			Camera o = (Camera)src;
			orthographicSize = o.orthographicSize; m_Aspect = o.m_Aspect;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}
}
