// Stand-in for Unity's 2D rendering objects: Renderer, SpriteRenderer, MeshRenderer, TextMesh, Sprite, Texture2D.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		/// <summary>True when enabled on an active object and its position is inside Camera.main's view.</summary>
		public bool isVisible
		{
			get
			{
				Camera c = Camera.main;
				if (!enabled || !m_GameObject.activeInHierarchy || c == null) return false;
				Vector3 s = c.WorldToScreenPoint(transform.position);
				return s.x >= 0 && s.x <= c.pixelWidth && s.y >= 0 && s.y <= c.pixelHeight;
			}
		}
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			Renderer o = (Renderer)src; enabled = o.enabled; sortingLayerName = o.sortingLayerName; sortingOrder = o.sortingOrder;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			SpriteRenderer o = (SpriteRenderer)src; sprite = o.sprite; color = o.color; flipX = o.flipX; flipY = o.flipY;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public float characterSize = 1f;
		public TextAnchor anchor;
		// Unity's TextMesh comes with a MeshRenderer.
		internal override void OnAdded() { if (GetComponent<Renderer>() == null) m_GameObject.AddComponent<MeshRenderer>(); }
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			TextMesh o = (TextMesh)src; text = o.text; color = o.color; fontSize = o.fontSize; characterSize = o.characterSize; anchor = o.anchor;
		}
	}

	public class Texture2D : Object
	{
		int m_Width, m_Height;
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }

		/// <summary>Reads the size from PNG or JPEG data; otherwise false and an 8x8 texture, as Unity.</summary>
		public bool LoadImage(byte[] data)
		{
			if (ImageSize(data, out m_Width, out m_Height)) return true;
			m_Width = m_Height = 8;
			return false;
		}
		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null) return false;
			// PNG: signature, then the IHDR chunk with big-endian width and height at bytes 16..23.
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return w > 0 && h > 0;
			}
			// JPEG: walk the segments to a start-of-frame marker.
			if (d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte m = d[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return w > 0 && h > 0;
					}
					if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7) || m == 0xFF) { i += (m == 0xFF) ? 1 : 2; continue; }
					i += 2 + ((d[i + 2] << 8) | d[i + 3]);
				}
			}
			return false;
		}
	}

	public class Sprite : Object
	{
		Texture2D m_Texture;
		Rect m_Rect;
		Vector2 m_Pivot;
		float m_PixelsPerUnit;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		/// <summary>pivot is relative to the rect (0..1), as in Unity; Sprite.pivot reports it in pixels.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { m_Texture = texture, m_Rect = rect, m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), m_PixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
		}
		public Texture2D texture { get { return m_Texture; } }
		public Rect rect { get { return m_Rect; } }
		public Vector2 pivot { get { return m_Pivot; } }
		public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
		/// <summary>Local bounds in world units around the pivot.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(m_Rect.width / m_PixelsPerUnit, m_Rect.height / m_PixelsPerUnit, 0f);
				Vector3 center = new Vector3((m_Rect.width / 2f - m_Pivot.x) / m_PixelsPerUnit, (m_Rect.height / 2f - m_Pivot.y) / m_PixelsPerUnit, 0f);
				return new Bounds(center, size);
			}
		}
	}
}
