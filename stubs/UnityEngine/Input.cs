// Stand-in for Unity's Input (mouse, keys, touches), fed by Engine.Press/MoveMouse/Release/Key/SetTouches.
// A press goes to two event systems, as in a Unity scene with NGUI: Unity's OnMouse* to the pressed object,
// NGUI's OnClick/OnDrag to the widget under the finger, or to the background (UICamera).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Vector3 s_MousePosition;
		static bool s_ClickCancelled;
		static GameObject s_Pressed, s_Receiver;
		static Vector3 s_PressPosition, s_PendingDelta;
		internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		internal static Touch[] s_Touches = new Touch[0];

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		internal static void Clear()
		{
			s_MousePosition = Vector3.zero; s_ClickCancelled = false;
			s_Pressed = null; s_Receiver = null; UICamera.fallThrough = null; s_PendingDelta = Vector3.zero;
			s_KeysDown.Clear(); s_Touches = new Touch[0];
		}
		internal static void EndFrame()
		{
			s_KeysDown.Clear();
			s_Touches = new Touch[0];
		}

		static bool HasCollider(GameObject go)
		{
			foreach (Component c in go.m_Components)
				if (c is Collider2D || c is Collider) return true;
			return false;
		}
		internal static bool Press(GameObject target)
		{
			s_MousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
			s_ClickCancelled = false;
			s_PressPosition = s_MousePosition; s_PendingDelta = Vector3.zero;
			s_Pressed = HasCollider(target) ? target : null;
			if (s_Pressed == null) return false;
			s_Receiver = UICamera.Receiver(target);
			Engine.RunGameCode(() => Engine.Send(target, "OnMouseDown", null, false));
			return true;
		}
		internal static void MoveMouse(Vector3 p)
		{
			s_PendingDelta += p - s_MousePosition;
			s_MousePosition = p;
			if ((s_MousePosition - s_PressPosition).magnitude > 10f) s_ClickCancelled = true;
		}
		internal static void DeliverDrag()
		{
			GameObject t = s_Pressed;
			if (t == null) return;
			Engine.Send(t, "OnMouseDrag", null, false);
			if (s_PendingDelta != Vector3.zero && s_Receiver != null) Engine.Send(s_Receiver, "OnDrag", (Vector2)s_PendingDelta, true);
			s_PendingDelta = Vector3.zero;
		}
		internal static void Release()
		{
			GameObject t = s_Pressed, r = s_Receiver;
			s_Pressed = s_Receiver = null;
			if (t == null) return;
			Engine.RunGameCode(() =>
			{
				Engine.Send(t, "OnMouseUp", null, false);
				if (!s_ClickCancelled && r != null) Engine.Send(r, "OnClick", null, false);
			});
		}
	}

	/// <summary>
	/// Unity's TouchPhase also has Began (0) and Stationary (2), which this stub lacks; the three
	/// members it has keep Unity's numbers.
	/// </summary>
	public enum TouchPhase { Moved = 1, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// Only two of Unity's key codes exist here, and they keep Unity's numbers.
	/// </summary>
	public enum KeyCode { Escape = 27, Space = 32 }
}
