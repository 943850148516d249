// Stand-in for NGUI's UIGrid: lays its children out in rows of cells.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	/// <summary>Places the active children cell by cell: along x, a new row (down, -cellHeight)
	/// every maxPerLine. z is kept.</summary>
	public void Reposition()
	{
		int x = 0, y = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
			if (++x >= maxPerLine) { x = 0; ++y; }
		}
	}
}
