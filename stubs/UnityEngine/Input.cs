// Stand-in for Unity's Input (mouse, keys, touches), fed by Engine.Press/MoveMouse/Release/Key/SetTouches.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Vector3 s_MousePosition;
		static bool s_Button, s_DownFlag, s_UpFlag, s_ClickCancelled;
		static GameObject s_Pressed;
		static Vector3 s_PressPosition, s_PendingDelta;
		internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		internal static Touch[] s_Touches = new Touch[0];

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static bool GetMouseButton(int button) { return button == 0 && s_Button; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_DownFlag; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_UpFlag; }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
		public static bool anyKeyDown { get { return s_KeysDown.Count > 0 || s_DownFlag; } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static bool multiTouchEnabled = true;

		internal static void Clear()
		{
			s_MousePosition = Vector3.zero; s_Button = s_DownFlag = s_UpFlag = s_ClickCancelled = false;
			s_Pressed = null; s_PendingDelta = Vector3.zero;
			s_KeysDown.Clear(); s_Touches = new Touch[0];
		}
		internal static void EndFrame()
		{
			s_DownFlag = s_UpFlag = false;
			s_KeysDown.Clear();
			s_Touches = new Touch[0];
		}

		static bool HasCollider(GameObject go)
		{
			foreach (Component c in go.m_Components)
				if ((c is Collider2D c2 && c2.enabled) || (c is Collider c3 && c3.enabled)) return true;
			return false;
		}
		internal static bool Press(GameObject target)
		{
			if (s_Button) Release();
			Camera cam = Camera.main;
			if (cam != null && target != null) s_MousePosition = cam.WorldToScreenPoint(target.transform.position);
			s_Button = true; s_DownFlag = true; s_ClickCancelled = false;
			s_PressPosition = s_MousePosition; s_PendingDelta = Vector3.zero;
			if (target == null || !target.activeInHierarchy || !target.inScene || !HasCollider(target))
			{
				Debug.LogWarning("Press: " + (target == null ? "null" : "'" + target.name + "'") + " is not an active object with a collider; no mouse events sent");
				s_Pressed = null;
				return false;
			}
			s_Pressed = target;
			Engine.RunGameCode(() =>
			{
				Engine.Send(target, "OnMouseDown", null, false);
				Engine.Send(target, "OnPress", true, true);
			});
			return true;
		}
		internal static void MoveMouse(Vector3 p)
		{
			s_PendingDelta += p - s_MousePosition;
			s_MousePosition = p;
			if (s_Button && (s_MousePosition - s_PressPosition).magnitude > 10f) s_ClickCancelled = true;
		}
		internal static void DeliverDrag()
		{
			GameObject t = s_Pressed;
			if (!s_Button || t == null || !t.activeInHierarchy) return;
			Engine.Send(t, "OnMouseDrag", null, false);
			if (s_PendingDelta != Vector3.zero) Engine.Send(t, "OnDrag", (Vector2)s_PendingDelta, true);
			s_PendingDelta = Vector3.zero;
		}
		internal static void Release()
		{
			GameObject t = s_Pressed;
			s_Button = false; s_UpFlag = true; s_Pressed = null;
			if (t == null || t.m_Destroyed) return;
			Engine.RunGameCode(() =>
			{
				Engine.Send(t, "OnMouseUp", null, false);
				Engine.Send(t, "OnPress", false, true);
				if (!s_ClickCancelled) Engine.Send(t, "OnClick", null, false);
			});
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2
	}
}
