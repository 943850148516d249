// Stand-in for Unity's 2D rendering objects: Renderer, SpriteRenderer, MeshRenderer, TextMesh, Sprite, Texture2D.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			Renderer o = (Renderer)src; enabled = o.enabled; sortingLayerName = o.sortingLayerName; sortingOrder = o.sortingOrder;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			sprite = ((SpriteRenderer)src).sprite;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		// Unity's TextMesh comes with a MeshRenderer.
		internal override void OnAdded() { if (GetComponent<Renderer>() == null) m_GameObject.AddComponent<MeshRenderer>(); }
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { text = ((TextMesh)src).text; }
	}

	public class Texture2D : Object
	{
		int m_Width, m_Height;
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }

		/// <summary>Reads the size from PNG data (all that the loopback servers serve); otherwise false and an 8x8 texture, as Unity.</summary>
		public bool LoadImage(byte[] d)
		{
			// PNG: signature, then the IHDR chunk with big-endian width and height at bytes 16..23.
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				m_Width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				m_Height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			m_Width = m_Height = 8;
			return false;
		}
	}

	public class Sprite : Object
	{
		Texture2D m_Texture;
		Rect m_Rect;
		Vector2 m_Pivot;
		const float PixelsPerUnit = 100f;

		/// <summary>pivot is relative to the rect (0..1), as in Unity; it is kept in pixels.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { m_Texture = texture, m_Rect = rect, m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), name = texture.name };
		}
		public Texture2D texture { get { return m_Texture; } }
		/// <summary>Local bounds in world units around the pivot.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(m_Rect.width / PixelsPerUnit, m_Rect.height / PixelsPerUnit, 0f);
				Vector3 center = new Vector3((m_Rect.width / 2f - m_Pivot.x) / PixelsPerUnit, (m_Rect.height / 2f - m_Pivot.y) / PixelsPerUnit, 0f);
				return new Bounds(center, size);
			}
		}
	}
}
