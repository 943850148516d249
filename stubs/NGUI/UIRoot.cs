// Stand-in for NGUI's UIRoot: the root of the UI hierarchy, scaled to a fixed height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	/// <summary>The scale of the root: 2 / manualHeight units per pixel, as NGUI's fixed-size root.</summary>
	void Awake()
	{
		float s = 2f / manualHeight;
		transform.localScale = new Vector3(s, s, s);
	}
}
