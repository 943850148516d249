// Stand-in for NGUI's UICamera: the event system that sends OnClick and OnDrag(Vector2) to the widget under
// the finger (an object with a 3D collider, as NGUI's widgets have), or to fallThrough where no widget is.
// Unity's own OnMouseDown/OnMouseDrag/OnMouseUp stay with the pressed object (stubs/UnityEngine/Input.cs).
using UnityEngine;

public static class UICamera
{
	/// <summary>Receives the events of a touch that hits no widget (the scene's background).</summary>
	public static GameObject fallThrough;

	/// <summary>The object NGUI's events of a press on pressed go to: pressed itself if it is a widget, else fallThrough.</summary>
	internal static GameObject Receiver(GameObject pressed)
	{
		return pressed != null && pressed.GetComponent<Collider>() != null ? pressed : fallThrough;
	}
}
