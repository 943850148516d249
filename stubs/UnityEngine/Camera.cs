// Stand-in for Unity's Camera (orthographic, Camera.main by the "MainCamera" tag, screen/world conversion) and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float depth;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		float m_Aspect = -1f;

		/// <summary>The first enabled camera on an active object tagged "MainCamera" (as Unity: no tag, no main camera).</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.s_Cameras)
					if (c.m_Enabled && !c.m_Destroyed && c.m_GameObject.tag == "MainCamera" && c.m_GameObject.activeInHierarchy && c.m_GameObject.inScene) return c;
				return null;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> r = new List<Camera>();
				foreach (Camera c in Engine.s_Cameras) if (c.m_Enabled && c.m_GameObject.activeInHierarchy && c.m_GameObject.inScene) r.Add(c);
				return r.ToArray();
			}
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		/// <summary>Width / height; the screen's unless set (ResetAspect returns to the screen's).</summary>
		public float aspect { get { return m_Aspect > 0f ? m_Aspect : (float)Screen.width / Screen.height; } set { m_Aspect = value; } }
		public void ResetAspect() { m_Aspect = -1f; }

		// Orthographic projection; the camera looks along +z (rotation is ignored).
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
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v) { return ScreenToWorldPoint(new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z)); }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			Camera o = (Camera)src;
			orthographic = o.orthographic; orthographicSize = o.orthographicSize; depth = o.depth; backgroundColor = o.backgroundColor; m_Aspect = o.m_Aspect;
		}
	}

	public static class Screen
	{
		static int s_Width = 800, s_Height = 480;
		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static void SetResolution(int width, int height, bool fullscreen) { s_Width = width; s_Height = height; }
	}
}
