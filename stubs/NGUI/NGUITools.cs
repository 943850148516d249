// Stand-in for NGUI's NGUITools: AddChild and Destroy.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of prefab (named "NAME(Clone)") placed under parent at local zero, unit scale.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localScale = Vector3.one;
		return go;
	}

	/// <summary>Destroys obj at the end of the frame; a GameObject leaves its parent at once.</summary>
	public static void Destroy(Object obj)
	{
		((GameObject)obj).transform.parent = null;
		Object.Destroy(obj);
	}
}
